/// <summary>
/// Player two's controller, the same as player one's.
/// </summary>
public class CharacterController2D2 : CharacterController2D
{
}
