namespace App.Licensing
{
    internal enum MergeMode
    {
        /// <summary>
        /// None is zero, the default for unset fields.
        /// </summary>
        None,
        Append,
        Replace,
        Merge
    }

    /// <summary>
    /// Declaration order sets values, so Lowest (0) compares below Highest (4).
    /// </summary>
    internal enum Priority
    {
        Lowest,
        Low,
        Medium,
        High,
        Highest
    }
}
