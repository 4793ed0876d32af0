namespace DaldeRex
{
    /// <summary>
    /// The call through which the About box passes its hidden strings. Nothing here decodes them:
    /// it hands back the text it is given.
    /// </summary>
    internal static class A6fgsRoXDeBLJMbchIAd
    {
        internal static string E6TgsA6YXde(string text)
        {
            return text;
        }
    }
}
