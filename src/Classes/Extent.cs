namespace TalvoVik.Classes {
    /// <summary>
    /// Says whether an operation covers part of a target or all of it.
    /// </summary>
    public enum Extent {
        Partial,
        Complete
    }
}
