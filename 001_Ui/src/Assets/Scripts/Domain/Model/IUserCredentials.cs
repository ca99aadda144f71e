namespace Assets.Scripts.Domain.Model
{
    /// <summary>
    /// The user id and token the server issued; IsEmpty when none are stored.
    /// </summary>
    public interface IUserCredentials
    {
        string GetUserId();
        string GetToken();
        bool IsEmpty();
    }
}
