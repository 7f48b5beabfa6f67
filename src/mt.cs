/// <summary>
/// An enum with one member, xs, whose value is 0.
/// </summary>
public enum mt
{
    xs,
}
