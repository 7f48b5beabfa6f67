namespace LotteryProto
{
    /// <summary>
    /// A room's discount, in hundredths of a percent.
    /// </summary>
    public class roomDisc
    {
        public int disc_normal;
    }
}
