using UnityEngine;
using UnityEngine.UI;


   
public class ForCamRotate : MonoBehaviour
{
    public GameObject SliderSens;
    public GameObject Target;
    public float MoveSpeed = 0.2f;
    public float _mouseSensivity = 4.0f;
    public float _RotatingX = 0f;
    public float _RotatingY = 0f;
    private Rotation_Panel rotatingPanel;
    public float TiltMax = 75f;
    public float TiltMin = 45f;
    private GameObject Pivot;
    
    // Start is called before the first frame update
    void Start()
    {
    }
    
    // Update is called once per frame
    void Update()
    {
        // While the button is held, the last origin trails the current one by a frame and the camera
        // follows it. Release resets both, so the next press starts without a jump.
        if (Input.GetMouseButton(0))
        {

            m_LastMouseOrigin = m_MouseOrigin;
            m_MouseOrigin = Input.mousePosition;
            FollowTarget(Time.deltaTime);
        }
        else
        {
            m_MouseOrigin = m_LastMouseOrigin = Input.mousePosition;
        }
    }

    #region Orbit and Pan
    
        Vector3 m_MouseOrigin = Vector3.zero;
        Vector3 m_LastMouseOrigin = Vector3.zero;


    public void FollowTarget(float deltaTime)
    {

            // Tilt follows the mouse only strictly between TiltMin and TiltMax. Otherwise it steps
            // one degree per call, down above 70 and up below.
            _RotatingY = TiltMax > _RotatingY && _RotatingY > TiltMin ? _RotatingY + Input.GetAxis("Mouse Y") * _mouseSensivity : _RotatingY > 70 ? _RotatingY - 1 : _RotatingY + 1;

            _RotatingX = _RotatingX + Input.GetAxis("Mouse X") * _mouseSensivity;
       
            // A single wrap step: 365 becomes 5, and -10 becomes 350.
            _RotatingX = _RotatingX >= 360 ? _RotatingX - 360 : 0 > _RotatingX ? _RotatingX + 360 : _RotatingX;

        this.transform.rotation = Quaternion.Euler(new Vector3(_RotatingY, -_RotatingX, this.transform.eulerAngles.z));

    }
    #endregion
}
