/*
 * Shared neighbour picker for the profile screens. ViewAppearing loads the list of NeighbourItem
 * entries and the saved neighbour, marks the saved one as selected and records it as
 * PreviousSelectedNeighbour. SelectionChanged moves the IsSelected flag, and ValidateForm enables
 * saving only when the selected name differs from the recorded one. SaveAsync splits the selected
 * name at its commas into a Neighbour. It then passes that to the subclass SaveNeighbourAsync and,
 * only if no exception escapes, calls the subclass NavigateNextAsync.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.ViewModels;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Exceptions;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.Persistence.Models.Mappers;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.NeighbourViewModels
{
    public abstract class BaseNeighbourViewModel : MvxViewModel
    {
        protected readonly IMvxNavigationService NavigationService;
        protected readonly IAddressService AddressService;
        protected readonly IDialogService DialogService;
        private readonly IMvxMainThreadAsyncDispatcher _dispatcher;
        private readonly ITealiumManager _tealiumManager;
        private MvxObservableCollection<NeighbourItem> _items;
        private NeighbourItem _selectedItem;
        /// <summary>
        /// Name of the current selection; SaveAsync reads it to build the Neighbour, and the
        /// SelectedItem setter and SelectionChanged keep it in step.
        /// </summary>
        private string _selectedItemName;
        private bool _isSaveEnabled;
        /// <summary>
        /// A new NeighbourItem built from the matched name, not the list instance, so comparisons
        /// with it go by ItemName only.
        /// </summary>
        protected NeighbourItem PreviousSelectedNeighbour;
        private bool _isLoading;

        protected abstract Task NavigateBackAsync();
        protected abstract Task SaveNeighbourAsync(Neighbour neighbour);
        protected abstract Task NavigateNextAsync();
        
        protected BaseNeighbourViewModel(IMvxNavigationService navigationService,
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
        }
        
        public override async void ViewAppearing()
        {
            try
            {
                // The list is fetched before the saved neighbour, which is then marked in it; the
                // view shows both once they have arrived.
                var neighbourItems = await AddressService.GetNeighbourListAsync().ConfigureAwait(true);
                // If the list is null and a saved neighbour exists, the lookup over Items in
                // SetSelectedNeighbour throws, and the catch below shows the unexpected-error
                // dialog.
                if (neighbourItems != null)
                {
                    Items = new MvxObservableCollection<NeighbourItem>(neighbourItems);
                }
                
                var savedUserNeighbour = await AddressService.GetNeighbourDetailsAsync().ConfigureAwait(true);
                if (savedUserNeighbour != null)
                {
                    SetSelectedNeighbour(savedUserNeighbour);
                }
            }
            catch (UnauthorisedException ex)
            {
                // The dialogs are not awaited, because this async void method has nothing left to
                // do after them.
                DialogService.ShowUnauthorisedErrorAsync(_dispatcher, ex.Message).ConfigureAwait(true);
            }
            catch (Exception)
            {
                DialogService.ShowUnexpectedErrorAsync(_dispatcher).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Each getter builds a new command instance on every read.
        /// </summary>
        public IMvxAsyncCommand NavigateBackCommand => new MvxAsyncCommand(NavigateBackAsync);

        public IMvxCommand<NeighbourItem> SelectionChangedCommand => new MvxCommand<NeighbourItem>(SelectionChanged);

        public IMvxAsyncCommand SaveCommand => new MvxAsyncCommand(SaveAsync);

        public MvxObservableCollection<NeighbourItem> Items
        {
            get => _items;
            set => SetProperty(ref _items, value);
        }

        public bool IsSaveEnabled
        {
            get => _isSaveEnabled;
            set => SetProperty(ref _isSaveEnabled, value);
        }

        public NeighbourItem SelectedItem
        {
            get => _selectedItem;
            set
            {
                SetProperty(ref _selectedItem, value);
                // Reads value.ItemName, so this setter expects a non-null item.
                _selectedItemName = value.ItemName;
                ValidateForm();
            }
        }

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        /// <summary>
        /// The passed item may be a separate instance from the list entries, as in
        /// SetSelectedNeighbour, so the flag is moved by matching names. The first flagged item is
        /// cleared, then the first item with the same name is flagged. Setting SelectedItem runs
        /// ValidateForm as well, so the last call repeats it.
        /// </summary>
        private void SelectionChanged(NeighbourItem selectedItem)
        {
            var previouslyselectedNeighbour = Items.FirstOrDefault(item => item.IsSelected);
            if (previouslyselectedNeighbour != null)
            {
                previouslyselectedNeighbour.IsSelected = false;
            }

            var currentselectedNeighbour = Items.FirstOrDefault(item => item.ItemName == selectedItem.ItemName);
            if (currentselectedNeighbour != null)
            {
                currentselectedNeighbour.IsSelected = true;
            }

            _selectedItemName = selectedItem.ItemName;
            SelectedItem = selectedItem;
            ValidateForm();
        }

        /// <summary>
        /// IsLoading is reset on every path before a dialog appears. NavigateNextAsync is reached
        /// only after a save that did not throw, because both catch blocks return.
        /// </summary>
        private async Task SaveAsync()
        {
            _tealiumManager.TrackEvent(TealiumEventName.EditNeighbourSaveEvent, TealiumTrackEventDictionary.EditNeighbourSaveButton);

            try
            {
                IsLoading = true;

                // Example: "12, High Street" splits into "12" and " High Street", keeping the
                // leading space. A name without a comma has no second part, so indexing it throws
                // and the unexpected-error dialog is shown.
                var itemNameParts = _selectedItemName.Split(",").ToList();
                var updatedNeighbour = new Neighbour(itemNameParts[0], itemNameParts[1], true);
                await SaveNeighbourAsync(updatedNeighbour).ConfigureAwait(false);

                IsLoading = false;
            }
            catch (UnauthorisedException ex)
            {
                IsLoading = false;
                await DialogService.ShowUnauthorisedErrorAsync(_dispatcher, ex.Message).ConfigureAwait(true);
                return;
            }
            catch (Exception e)
            {
                IsLoading = false;
                await DialogService.ShowUnexpectedErrorAsync(_dispatcher).ConfigureAwait(true);
                return;
            }

            await NavigateNextAsync().ConfigureAwait(true);
        }

        private void SetSelectedNeighbour(Neighbour savedNeighbour)
        {
            // The house number must equal the part of the name before the first comma, where
            // SaveAsync split it off, and the street name must appear in the name, so a saved
            // house "1" does not pick "11, High Street".
            var neighbourItem = Items.FirstOrDefault(x => x.ItemName.Split(",")[0] == savedNeighbour.HouseNumber
                                                && x.ItemName.Contains(savedNeighbour.StreetName));
            // With no match, the name is null, so the previous and current selections are both
            // null-named and saving stays disabled until the user picks an item.
            var neighbour = new NeighbourItem(neighbourItem?.ItemName);

            PreviousSelectedNeighbour = neighbour;
            // PreviousSelectedNeighbour is set first, so the validation triggered here finds equal
            // names and leaves saving disabled.
            SelectedItem = neighbour;
            SelectionChanged(SelectedItem);
        }

        private void ValidateForm()
        {
            // Compares names null-safely; two null names count as equal.
            IsSaveEnabled = SelectedItem?.ItemName != PreviousSelectedNeighbour?.ItemName;
        }
    }
}
