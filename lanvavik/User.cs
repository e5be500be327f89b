namespace lanvavik
{
    /// <summary>
    /// Page for creating and editing an administrator (USER_PAGE) in the Professional edition.
    /// It is the same form as UserCompact, which the home edition opens for the same page.
    /// </summary>
    public class User : UserCompact
    {
    }
}
