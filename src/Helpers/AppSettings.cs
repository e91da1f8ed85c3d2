namespace DaldaRel.Helpers
{
    /// <summary>
    /// Settings of the configuration section that Startup binds; Secret signs the JWTs.
    /// </summary>
    public class AppSettings
    {
        public string Secret { get; set; }
    }
}
