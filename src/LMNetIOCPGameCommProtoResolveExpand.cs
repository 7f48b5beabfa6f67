/// <summary>
/// A static class with no members, so it adds no behaviour.
/// </summary>
public static class LMNetIOCPGameCommProtoResolveExpand
{
}
