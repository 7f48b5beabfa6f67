namespace LotteryProto
{
    /// <summary>
    /// One bet of a lottery round as it goes to the server.
    /// </summary>
    public class oneBet
    {
        public int countryType;

        public int roomType;

        public int betType;

        public int betType_2;

        public string betNumber;

        public long betJetton;
    }
}
