/*
 * Loads a site key from the "ConfigID" policy, decrypts it and fills an embedded HTML template
 * with it, exposing the result through HtmlString for a web view to render. Loading starts in the
 * constructor without being awaited, and each failure on that path puts an embedded error page in
 * its place. The view reports back through commands: a token closes the page and is broadcast as a
 * CaptchaVerificationMessage, while dismiss only closes it. _captchaString caches the filled
 * template, so later displays in the same instance skip the resource read.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Helpers;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.Common
{
    public class CaptchaViewModel : MvxViewModel
    {
        private readonly IDialogService _dialogService;
        private readonly IMvxMessenger _messenger;
        private readonly IMvxNavigationService _navigationService;
        private readonly IMvxMainThreadAsyncDispatcher _dispatcher;
        private readonly ILegalPolicyService _legalPolicyService;
        /// <summary>
        /// Page markup bound to the view; it is blanked while the key loads and again when the page
        /// is dismissed.
        /// </summary>
        private string _htmlString;

        /// <summary>
        /// Filled challenge template, built on the first ShowCaptchaAsync call and reused by this
        /// instance afterwards.
        /// </summary>
        private string _captchaString;
        private bool _showSpinner;
        private string _siteKey;
        public string HtmlString
        {
            get => _htmlString;
            set => SetProperty(ref _htmlString, value);
        }
        public bool ShowSpinner
        {
            get => _showSpinner;
            set => SetProperty(ref _showSpinner, value);
        }
        /// <summary>
        /// Each read of a command property builds a new command object around the same handler.
        /// </summary>
        public IMvxAsyncCommand<string> VerifyCaptchaCommand =>
            new MvxAsyncCommand<string>(VerifyCaptchaAsync);

        public IMvxAsyncCommand DismissCaptchaCommand =>
            new MvxAsyncCommand(DismissCaptchaAsync);

        public IMvxAsyncCommand ShowCaptchaErrorCommand =>
            new MvxAsyncCommand(ShowCaptchaAlertAsync);
        public CaptchaViewModel(IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher dispatcher,
            IMvxMessenger messenger,
            IMvxNavigationService navigationService,
            ILegalPolicyService policyService)
        {
            _dialogService = dialogService;
            _dispatcher = dispatcher;
            _messenger = messenger;
            _navigationService = navigationService;
            _legalPolicyService = policyService;
            // The returned task is discarded, so the constructor returns before any page content
            // is set.
            SiteKey();
        }
        /// <summary>
        /// Started from the constructor and not awaited. A missing config policy, an empty
        /// decrypted key or a failure while loading it shows the bundled error page instead of the
        /// challenge.
        /// </summary>
        private async Task SiteKey()
        {
            try
            {
                // Sets the markup to empty rather than null while the key is resolved.
                HtmlString = string.Empty;
                var policy = await _legalPolicyService.GetPolicyAsync("ConfigID");
                if (policy == null || string.IsNullOrEmpty(policy.Html))
                {
                    await ShowCaptchaErrorAsync();
                    return;
                }
                _siteKey = DecryptFile.GetEncryptedOrDecryptedData(policy.Html,"YOUR_DECRYPTION_KEY", false);
                if (string.IsNullOrEmpty(_siteKey))
                {
                    await ShowCaptchaErrorAsync();
                    return;
                }
                // Not awaited, so SiteKey can complete before HtmlString holds the challenge page.
                ShowCaptchaAsync();
            }
            catch
            {
                await ShowCaptchaErrorAsync();
            }
        }
        private async Task ShowCaptchaErrorAsync()
        {
            HtmlString = await GetCaptchaHtmlAsync("CaptchaError.html");
        }
        private async Task<string> GetCaptchaHtmlAsync(string fileName)
        {
            var assembly = Assembly.GetExecutingAssembly();
            // Matching is by name suffix, so exactly one resource may end in fileName; Single
            // throws when none or several match.
            var resourceName = assembly.GetManifestResourceNames().Single(name => name.EndsWith(fileName));
            using (var stream = assembly.GetManifestResourceStream(resourceName))
            using (var reader = new StreamReader(stream))
            {
                return await reader.ReadToEndAsync();
            }
        }
        private async Task ShowCaptchaAsync()
        {
            ShowSpinner = true;
            if (string.IsNullOrEmpty(_captchaString))
            {
                // Both substitutions are plain text replacements, so the template must contain
                // "${siteKey}" and "${endpoint}" literally for the key and script address to
                // appear.
                _captchaString = (await GetCaptchaHtmlAsync("Captcha.html")).Replace("${siteKey}", _siteKey);
                _captchaString = _captchaString.Replace("${endpoint}", "https://js.hcaptcha.com/1/api.js?onload=onLoad&render=explicit&hl=en");
            }
            HtmlString = _captchaString;
            ShowSpinner = false;
        }
        private async Task DismissCaptchaAsync()
        {
            // Hides the spinner and blanks the markup before closing, so the web view stops
            // showing the challenge.
            ShowSpinner = false;
            HtmlString = string.Empty;
            await _navigationService.Close(this);
        }
        private async Task VerifyCaptchaAsync(string token)
        {
            // The page is closed before the token is published, so subscribers receive it after
            // this view model has been closed.
            await DismissCaptchaAsync();
            _messenger.Publish(new CaptchaVerificationMessage(this, token));
        }
        private async Task ShowCaptchaAlertAsync()
        {
            // ConfigureAwait(true) resumes on the captured context after the dialog call.
            await _dialogService.ShowUnexpectedErrorAsync(_dispatcher).ConfigureAwait(true);
        }
    }
}
