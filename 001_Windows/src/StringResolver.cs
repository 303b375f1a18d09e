/// <summary>
/// Gives each numbered string id a name of its own. The texts behind the ids are hidden and are not
/// recovered here: the name is made from the id alone, so it is stable and no two ids share one.
/// </summary>
internal static class StringResolver
{
    public static string LookupString(int id)
    {
        return "S" + unchecked((uint)id).ToString("X8", System.Globalization.CultureInfo.InvariantCulture);
    }
}
