namespace Panels
{
    /// <summary>
    /// The password the legacy database login uses. The values are DatabaseEnumerator.GetDatabases'
    /// connectionMode: 0 an empty password, 1 the default IRIS password, 2 the custom password.
    /// </summary>
    public enum PasswordType
    {
        Blank = 0,
        Default = 1,
        Custom = 2
    }
}
