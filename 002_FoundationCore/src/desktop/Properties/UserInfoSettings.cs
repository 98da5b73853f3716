namespace Foundation.Core
{
    /// <summary>
    /// Stores the signed-in user's identity, tokens and current plan as PropertyStore strings, each
    /// reading empty until set. Reset returns most of these fields to empty and logs the user out.
    /// </summary>
    public class UserInfoSettings : PropertyStore
    {
        public bool IsLoggedIn { get => Get<bool>(); set => Set(value); }

        public string AppAccessToken { get => Get<string>(""); set => Set(value); }

        public string SessionId { get => Get<string>(""); set => Set(value); }

        public string UserId { get => Get<string>(""); set => Set(value); }

        public string FbAccessToken { get => Get<string>(""); set => Set(value); }

        public string RegistrationKey { get => Get<string>(""); set => Set(value); }

        public string EmailId { get => Get<string>(""); set => Set(value); }

        public string UserName { get => Get<string>(""); set => Set(value); }

        public string CurrentPlanStoreId { get => Get<string>(""); set => Set(value); }

        public string CurrentPlanTitle { get => Get<string>(""); set => Set(value); }

        public string CurrentPlanDescription { get => Get<string>(""); set => Set(value); }

        public void Reset()
        {
            // Each assignment raises its own change notification. AppAccessToken is not among the
            // fields cleared.
            CurrentPlanDescription = "";
            CurrentPlanTitle = "";
            CurrentPlanStoreId = "";

            UserName = "";
            EmailId = "";
            RegistrationKey = "";
            FbAccessToken = "";
            UserId = "";
            SessionId = "";

            // IsLoggedIn is set last, so a listener on it already sees the identity and plan
            // fields cleared.
            IsLoggedIn = false;
        }
    }
}
