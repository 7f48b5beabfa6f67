namespace ClientProto
{
    /// <summary>
    /// The room's data; fixRoomPrivate is the game's own JSON.
    /// </summary>
    public class FixRoomInfo
    {
        public string fixRoomPrivate;
    }
}
