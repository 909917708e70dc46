namespace QUALARO.DBMS.Queries
{
    /// <summary>
    /// Code and name of an SAP user (OUSR).
    /// </summary>
    public class SapUserNamesData
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
    }

    /// <summary>
    /// Which web users to look at: those of SAP users, of customers, or all.
    /// </summary>
    public enum WebUserType
    {
        All,
        SapUser,
        Customer
    }
}
