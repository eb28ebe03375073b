using UnityEngine;

public enum CharacterState
{
    Normal
}

/// <summary>
/// The player's movement, enabled in state Normal when the game starts.
/// </summary>
public class ThirdPersonMovement_Crouch : MonoBehaviour
{
    public CharacterState m_State;
}
