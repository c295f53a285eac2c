using MvvmCross.Plugin.Messenger;

namespace QUAMELIN.MyParcelLive.Core.Helpers
{
    /// <summary>
    /// Asks the tab screen to show another tab; Content is the tab index.
    /// </summary>
    public class ChangeTabMessage : MvxMessage
    {
        public ChangeTabMessage(object sender, Tab tab) : base(sender)
        {
            Content = (int)tab;
        }

        public int Content { get; }
    }

    /// <summary>
    /// Tells the tab screen that the tabs must be rebuilt, e.g. after the login state changed.
    /// </summary>
    public class RefreshTabBarMessage : MvxMessage
    {
        public RefreshTabBarMessage(object sender, bool content) : base(sender)
        {
            Content = content;
        }

        public bool Content { get; }
    }

    /// <summary>
    /// Shows or hides the loading spinner while policies download.
    /// </summary>
    public class ShowSpinnerMessage : MvxMessage
    {
        public ShowSpinnerMessage(object sender, bool content) : base(sender)
        {
            Content = content;
        }

        public bool Content { get; }
    }

    public class CookiesModalDismissedMessage : MvxMessage
    {
        public CookiesModalDismissedMessage(object sender) : base(sender)
        {
        }
    }

    public class TermsAndConditionModalDismissedMessage : MvxMessage
    {
        public TermsAndConditionModalDismissedMessage(object sender) : base(sender)
        {
        }
    }

    /// <summary>
    /// The analytics consent has run out, so the cookie choice must be asked again.
    /// </summary>
    public class TealiumConsentExpiredMessage : MvxMessage
    {
        public TealiumConsentExpiredMessage(object sender) : base(sender)
        {
        }
    }

    /// <summary>
    /// The partner app was installed while the user was away, so the search screen refreshes its
    /// flow.
    /// </summary>
    public class RefreshRMFlow : MvxMessage
    {
        public RefreshRMFlow(object sender, bool content) : base(sender)
        {
            Content = content;
        }

        public bool Content { get; }
    }

    /// <summary>
    /// Carries the token of a solved captcha.
    /// </summary>
    public class CaptchaVerificationMessage : MvxMessage
    {
        public CaptchaVerificationMessage(object sender, string content) : base(sender)
        {
            Content = content;
        }

        public string Content { get; }
    }
}
