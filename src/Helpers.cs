namespace SEO_Checker
{
    public static class Helpers
    {
        /// <summary>
        /// Quotes a value for a CSV cell when it holds a comma, quote or line break
        /// </summary>
        public static string StringToCSVCell(string value)
        {
            if (value == null) return "";
            if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0) return value;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
