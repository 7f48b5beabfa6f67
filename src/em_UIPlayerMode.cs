/// <summary>
/// 座位的显示模式：游戏中或观战
/// </summary>
public enum em_UIPlayerMode
{
    enPlayerMode_Game,
    enPlayerMode_Watch,
}
