namespace LotteryProto
{
    /// <summary>
    /// A room's odds for the special numbers of one bet type.
    /// </summary>
    public class specalNumRoomOdds
    {
        public int betType;

        public specalNumOdds[] detail;
    }

    public class specalNumOdds
    {
        public string specalNum;

        public int odds;
    }
}
