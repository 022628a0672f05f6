/// <summary>
/// Holds only a Room enumeration, whose single value is LivingRoom.
/// </summary>
public class PlayerStateManager
{
    public enum Room
    {
        LivingRoom
    }
}
