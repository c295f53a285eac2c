/*
 * Base for the safe-place pages: offers a fixed list of eight options plus free-text driver notes,
 * loads the saved safe place while the view is appearing and marks it chosen, and enables Save
 * only when the choice or notes differ from what was loaded. Saving builds a SafePlace from the
 * chosen option name and notes and hands it to the subclass's SaveSafePlaceAsync; the subclass
 * also decides where back and after-save navigation go. The choice is held three ways, as the
 * IsSelected flags on Items, as SelectedItem and as _selectedItemName, which SelectionChanged
 * keeps in step. Loading and saving failures are shown as dialogs instead of being thrown on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Exceptions;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.Resources;
namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.SafePlaceViewModels
{
    public abstract class BaseSafePlaceViewModel : MvxViewModel
    {
        protected readonly IMvxNavigationService NavigationService;
        protected readonly IAddressService AddressService;
        protected readonly IDialogService DialogService;
        private readonly IMvxMainThreadAsyncDispatcher _dispatcher;
        private readonly ITealiumManager _tealiumManager;
        private MvxObservableCollection<SafePlaceItem> _items;
        private string _notes;
        private bool _isSaveEnabled;
        /// <summary>
        /// The values loaded from the saved safe place, compared against the current ones to decide
        /// whether Save is enabled.
        /// </summary>
        protected SafePlaceItem PreviousSelectedSafePlace;
        protected string PreviousDriverNotes;
        private SafePlaceItem _selectedItem;
        /// <summary>
        /// Name of the chosen option; this, not the item, is what gets saved, and null means
        /// nothing has been chosen yet.
        /// </summary>
        private string _selectedItemName;

        /// <summary>
        /// Subclasses decide where back goes, how a built safe place is stored, and where to go
        /// after a save that threw nothing.
        /// </summary>
        protected abstract Task NavigateBackAsync();
        protected abstract Task SaveSafePlaceAsync(SafePlace safePlace);
        protected abstract Task NavigateNextAsync();

        protected BaseSafePlaceViewModel(
            IMvxNavigationService navigationService,
            IAddressService addressService,
            IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher dispatcher,
            ITealiumManager tealiumManager)
        {
            NavigationService = navigationService;
            AddressService = addressService;
            DialogService = dialogService;
            _dispatcher = dispatcher;
            _tealiumManager = tealiumManager;
            // A new list of new items is built for each instance, so IsSelected flags belong to
            // this page only.
            var safePlaceItems = BuildSafePlaceList();
            Items = new MvxObservableCollection<SafePlaceItem>(safePlaceItems);
        }

        public override async void ViewAppearing()
        {
            try
            {
                // The selection and notes are set once the saved safe place has loaded.
                var savedSafePlace = await AddressService.GetSafePlaceDetailsAsync().ConfigureAwait(true);
                // With nothing saved, no option is chosen and Save stays disabled until the user
                // picks one.
                if (savedSafePlace != null)
                {
                    SetSelectedSafePlace(savedSafePlace);
                }
            }
            catch (Exception)
            {
                // The dialog task is not awaited, so ViewAppearing ends without waiting for it.
                DialogService.ShowUnexpectedErrorAsync(_dispatcher).ConfigureAwait(true);
            }
        }

        public IMvxAsyncCommand NavigateBackCommand => new MvxAsyncCommand(NavigateBackAsync);

        public IMvxCommand<SafePlaceItem> SelectionChangedCommand =>
            new MvxCommand<SafePlaceItem>(SelectionChanged);

        public IMvxAsyncCommand SaveCommand => new MvxAsyncCommand(SaveAsync);

        public MvxObservableCollection<SafePlaceItem> Items
        {
            get => _items;
            set => SetProperty(ref _items, value);
        }

        public string Notes
        {
            get => _notes;
            set
            {
                SetProperty(ref _notes, value);
                ValidateForm();
            }
        }

        public string NotesPlaceholder => Strings.SafePlaceNotesPlaceholder;

        public bool IsSaveEnabled
        {
            get => _isSaveEnabled;
            set => SetProperty(ref _isSaveEnabled, value);
        }

        public SafePlaceItem SelectedItem
        {
            get => _selectedItem;
            set
            {
                SetProperty(ref _selectedItem, value);
                // The name is kept for ValidateForm and for the SafePlace built on save.
                _selectedItemName = value.ItemName;
                ValidateForm();
            }
        }

        private void SelectionChanged(SafePlaceItem selectedItem)
        {
            // The ticked item is found by its flag and cleared, then the entry with the chosen
            // name is ticked; matching by name lets an item built elsewhere, such as one made from
            // the saved place, tick the list entry.
            var oldSelectedItem = Items.FirstOrDefault(item => item.IsSelected);
            if (oldSelectedItem != null)
            {
                oldSelectedItem.IsSelected = false;
            }

            var newSelectedItem = Items.FirstOrDefault(item => item.ItemName == selectedItem.ItemName);
            if (newSelectedItem != null)
            {
                newSelectedItem.IsSelected = true;
            }

            _selectedItemName = selectedItem.ItemName;

            SelectedItem = selectedItem;

            ValidateForm();
        }

        private void ValidateForm()
        {
            // Save is enabled only when a place is chosen and it or the notes differ from what was
            // last saved, e.g. the saved place chosen again with the same notes keeps Save disabled.
            IsSaveEnabled = _selectedItemName != null &&
                            (SelectedItem?.ItemName != PreviousSelectedSafePlace?.ItemName ||
                            !string.Equals(PreviousDriverNotes, Notes));
        }

        private async Task SaveAsync()
        {
            try
            {
                _tealiumManager.TrackEvent(
                            TealiumEventName.EditSafePlaceSaveEvent,
                            TealiumTrackEventDictionary.EditSafePlaceSaveButton);

                var safePlace = BuildSafePlace();
                await SaveSafePlaceAsync(safePlace).ConfigureAwait(false);
            }

            catch (UnauthorisedException unauthorisedException)
            {
                await DialogService.ShowUnauthorisedErrorAsync(_dispatcher, unauthorisedException.Message)
                                   .ConfigureAwait(true);
                return;
            }
            catch (Exception)
            {
                await DialogService.ShowUnexpectedErrorAsync(_dispatcher).ConfigureAwait(true);
                return;
            }

            // Reached only when saving threw nothing; both error paths return and leave the page
            // open.
            await NavigateNextAsync().ConfigureAwait(true);
        }

        private SafePlace BuildSafePlace()
        {
            // Notes equal to the placeholder text are saved as empty; only the backing field
            // changes, so no property change is raised.
            if (Notes == NotesPlaceholder)
            {
                _notes = string.Empty;
            }
            return new SafePlace(_selectedItemName, _notes, true);
        }

        private void SetSelectedSafePlace(SafePlace savedSafePlace)
        {
            // A new item is made from the saved location instead of taken from Items;
            // SelectionChanged then ticks the list entry with that name.
            var safePlaceItem = new SafePlaceItem(savedSafePlace.SafePlaceLocation);
            // Previous values are set before Notes and SelectedItem, so the checks their setters
            // run compare against the loaded values and leave Save disabled.
            PreviousDriverNotes = savedSafePlace.DriverNotes;
            PreviousSelectedSafePlace = safePlaceItem;
            Notes = savedSafePlace.DriverNotes;
            SelectedItem = safePlaceItem;
            SelectionChanged(safePlaceItem);
        }

        /// <summary>
        /// The eight options are shown in this order.
        /// </summary>
        private static IEnumerable<SafePlaceItem> BuildSafePlaceList()
        {
            return new List<SafePlaceItem>
            {
                new SafePlaceItem(SafePlaceOption.NoPreference),
                new SafePlaceItem(SafePlaceOption.Porch),
                new SafePlaceItem(SafePlaceOption.Greenhouse),
                new SafePlaceItem(SafePlaceOption.Shed),
                new SafePlaceItem(SafePlaceOption.Conservatory),
                new SafePlaceItem(SafePlaceOption.Garage),
                new SafePlaceItem(SafePlaceOption.Letterbox),
                new SafePlaceItem(SafePlaceOption.Other)
            };
        }
    }
}
