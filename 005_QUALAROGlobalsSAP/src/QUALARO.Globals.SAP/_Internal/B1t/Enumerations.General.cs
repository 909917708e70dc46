namespace QUALARO.Globals.SAP.Enumerations
{
    /// <summary>
    /// B1 versions
    /// </summary>
    public enum B1VersionTypes
    {
        B1881 = 0,
        B1882 = 1,
        B190 = 2,
        B110 = 3,
    }
}
