namespace DaldaRel.Data
{
    /// <summary>
    /// Typed action seeder base; ReportActionsSeeder names its closed forms among the types it
    /// does not instantiate. It lives outside the scanned namespace.
    /// </summary>
    public abstract class BaseActionSeeder<T>
    {
    }
}
