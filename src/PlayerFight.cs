/*
 * Fires the same Hit_Bat_1 trigger on the hands and head animators whenever the left mouse button
 * goes down, so both animations start together.
 */
using UnityEngine;

public class PlayerFight : MonoBehaviour
{
    private Animator m_Animator_Hands;
    private Animator m_Animator_Head;
    public GameObject Hands;
    public GameObject Head;
    public GameObject HitBox;
    public GameObject Bat;
    public GameObject Rake;
    // Start is called before the first frame update
    void Start()
    {
        // The animators are looked up once, so Hands and Head must be assigned and carry an
        // Animator before Start runs.
        m_Animator_Hands = Hands.GetComponent<Animator>();
        m_Animator_Head = Head.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0)) 
        {   
            Hit_Bat_1();
        }
    }

    public void Hit_Bat_1()
    {
        m_Animator_Hands.SetTrigger("Hit_Bat_1");
        m_Animator_Head.SetTrigger("Hit_Bat_1");
    }

}
