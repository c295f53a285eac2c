/*
 * Edits the user's last name. Initialize stores the loaded name as the baseline and the bound
 * value, and every assignment revalidates it. Save records an analytics event, sends the name
 * through the profile service, and closes only when that call does not throw. Back navigation
 * closes directly for an unchanged name and uses ClosePageWithPopupAsync otherwise.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Exceptions;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Helpers;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab
{
    public class EditLastNameViewModel : MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly IDialogService _dialogService;
        private readonly IProfileService _profileService;
        private readonly IUserService _userService;
        /// <summary>
        /// The baseline set in Initialize, compared against by both ValidateForm and back
        /// navigation.
        /// </summary>
        private string _previousName;
        private string _lastName;
        private bool _isFormValid;
        private readonly IMvxMainThreadAsyncDispatcher _dispatcher;
        private readonly ITealiumManager _tealiumManager;

        public EditLastNameViewModel(
            IMvxNavigationService navigationService,
            IDialogService dialogService,
            IProfileService profileService,
            IUserService userService,
            IMvxMainThreadAsyncDispatcher dispatcher,
            ITealiumManager tealiumManager)
        {
            _navigationService = navigationService;
            _dialogService = dialogService;
            _profileService = profileService;
            _userService = userService;
            _dispatcher = dispatcher;
            _tealiumManager = tealiumManager;
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            _tealiumManager.TrackView("EditLastName", TeliumTrackViewDictionary.EditLastName);
        }

        public override async Task Initialize()
        {
            try
            {
                // ConfigureAwait(true) resumes on the captured context before the assignments
                // below. Setting LastName equal to the baseline leaves IsFormValid false until the
                // user changes the name.
                var user = await _userService.GetUserDetailsAsync().ConfigureAwait(true);
                _previousName = user.LastName;
                LastName = user.LastName;
            }
            catch (Exception)
            {
                await _dialogService.ShowUnexpectedErrorAsync(_dispatcher).ConfigureAwait(true);
            }
        }

        public IMvxAsyncCommand NavigateBackToProfileCommand =>
            new MvxAsyncCommand(NavigateBackToProfileAsync);

        public IMvxAsyncCommand SaveCommand =>
            new MvxAsyncCommand(SaveAsync);

        /// <summary>
        /// The setter always reruns validation, whether or not SetProperty stored a new value.
        /// </summary>
        public string LastName
        {
            get => _lastName;
            set
            {
                SetProperty(ref _lastName, value);
                ValidateForm();
            }
        }

        public bool IsFormValid
        {
            get => _isFormValid;
            set => SetProperty(ref _isFormValid, value);
        }

        private async Task NavigateBackToProfileAsync()
        {
            // A change made only in whitespace still counts as an edit here.
            if (LastName != _previousName)
            {
                await _navigationService.ClosePageWithPopupAsync(_dialogService, this).ConfigureAwait(true);
            }
            else
            {
                await _navigationService.Close(this).ConfigureAwait(true);
            }
        }

        private async Task SaveAsync()
        {
            try
            {
                // Tracking happens first, so a failed save is still recorded as a save tap.
                _tealiumManager.TrackEvent(TealiumEventName.EditLastNameSaveEvent, TealiumTrackEventDictionary.EditLastNameSaveButton);
                // ConfigureAwait(false) means the close below may resume off the captured context.
                await _profileService.SetLastNameAsync(LastName).ConfigureAwait(false);
            }
            catch (UnauthorisedException ex)
            {
                await _dialogService.ShowUnauthorisedErrorAsync(_dispatcher, ex.Message).ConfigureAwait(true);
                return;
            }
            catch (Exception)
            {
                // Returning from either catch leaves the screen open, and the close below runs
                // only after a successful save.
                await _dialogService.ShowUnexpectedErrorAsync(_dispatcher).ConfigureAwait(true);
                return;
            }

            await _navigationService.Close(this).ConfigureAwait(true);
        }

        private void ValidateForm()
        {
            // Worked cases with the baseline "Lee": "Lee" is false, "" is false, and "Leeds" is
            // true. Saving needs a non-blank name that differs from the baseline.
            IsFormValid = !string.IsNullOrWhiteSpace(LastName) && LastName != _previousName;
        }
    }
}
