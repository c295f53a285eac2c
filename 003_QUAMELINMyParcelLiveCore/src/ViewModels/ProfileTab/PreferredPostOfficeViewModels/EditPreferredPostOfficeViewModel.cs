/*
 * Edits the preferred post office from the profile. Saving sends the office to the server; on
 * success it also caches the office and records an analytics event, and then the page closes.
 * Leaving without saving asks for confirmation through a popup when the selection has changed.
 */
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.Persistence.Models.Mappers;
using MvvmCross.Base;
using MvvmCross.Navigation;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.PreferredPostOfficeViewModels
{
    public class EditPreferredPostOfficeViewModel : BasePreferredPostOfficeViewModel
    {
        /// <summary>
        /// Kept here for this class's own view and edit events; the same instance is also passed to
        /// the base.
        /// </summary>
        private readonly ITealiumManager _tealiumManager;
        public EditPreferredPostOfficeViewModel(IMvxNavigationService navigationService,
            IAddressService addressService,
            IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher dispatcher,
            ITealiumManager tealiumManager) : base(navigationService,
                addressService,
                dialogService,
                dispatcher,
                tealiumManager)
        {
            _tealiumManager = tealiumManager;
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            _tealiumManager.TrackView("EditPostOffice", TeliumTrackViewDictionary.EditPostOffice);
        }

        protected override async Task NavigateBackAsync()
        {
            // Compares only LocationName, using null-conditionals. If both offices are null or
            // both names are equal, the page closes directly. If one side is null, or the names
            // differ, the confirmation popup opens.
            if (SelectedPostOffice?.LocationName != PreviousSelectedPostOffice?.LocationName)
            {
                await NavigationService.ClosePageWithPopupAsync(DialogService, this).ConfigureAwait(true);
            }
            else
            {
                await NavigationService.Close(this).ConfigureAwait(true);
            }
        }

        protected override async Task SavePostOfficeAsync(PostOfficeUi postOffice)
        {
            // The cache is updated and the event tracked only when the server save reports
            // success; a false result leaves the cached office as it was and throws, so SaveAsync
            // shows the error dialog and the page stays open.
            if (await AddressService.SavePostOfficeAsync(postOffice.ToTable()).ConfigureAwait(false))
            {
                // The location name is sent as the action trigger, and the event name is repeated
                // as actionEventName.
                _tealiumManager.TrackEvent("Edit_Post_Office", new Dictionary<string, object> { { "actionTrigger", postOffice.LocationName }, { "actionEventName", "Edit_Post_Office" } });
                await AddressService.CachePostOfficeAsync(postOffice).ConfigureAwait(false);
            }
            else
            {
                throw new System.InvalidOperationException("The server did not save the post office.");
            }
        }

        protected override Task NavigateNextAsync()
        {
            // Closes only this page; no other navigation follows a save.
            return NavigationService.Close(this);
        }
    }
}
