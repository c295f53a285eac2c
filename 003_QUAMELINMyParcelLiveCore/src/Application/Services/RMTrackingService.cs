/*
 * Holds one tracking number and uses it to send the user to the tracking app, its store page or
 * the tracking web page. Validate normalises a scanned or typed barcode and stores it, so it
 * should be called before ShowPopup, DeepLinkUrl or RedirectToWeb, which read the stored value.
 * The app identifier, store link, deep link base and dialog button alignment are all chosen per
 * platform, with iOS on one branch and Android on the other. ShowPopup records an analytics view,
 * asks the user to confirm, then either redirects to the app or records the cancel.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Configuration;
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;

namespace QUAMELIN.MyParcelLive.Core.Application.Services
{
   public class RMTrackingService:IRMTrackingService
   {
      private readonly IBarcodeValidationService _barcodeValidator;
      private readonly IRMNavigationService _rmNavigationService;
      private readonly IDialogService _dialogService;
      private readonly MvvmCross.Navigation.IMvxNavigationService _navigationService;
      private readonly ITealiumManager _tealiumManager;

      /// <summary>
      /// Shared by Validate, TrackingNumber, DeepLinkUrl, ShowPopup and RedirectToWeb; it stays
      /// null until one of them sets it.
      /// </summary>
      private string _trackingNumber;

      public RMTrackingService(IBarcodeValidationService  barcodeValidator,
                               IRMNavigationService rmNavigationService,
                               IDialogService dialogService,
                               MvvmCross.Navigation.IMvxNavigationService navigationService,
                               ITealiumManager tealiumManager)
      {
         _barcodeValidator = barcodeValidator;
         _rmNavigationService = rmNavigationService;
         _dialogService = dialogService;
         _navigationService = navigationService;
         _tealiumManager = tealiumManager;
      }
      
        /// <summary>
        /// The same identifier serves for the install check, the app redirect and, on iOS, the
        /// store redirect.
        /// </summary>
        private string _appName =>
            AppConfig.Platform == PlatformOS.iOS ? "trackerapp://" : "com.example.trackerapp.droid";

        private string _storeUrl => AppConfig.Platform == PlatformOS.iOS
            ? "https://apps.apple.com/gb/app/tracker-app/id0000000000"
            : "https://play.google.com/store/apps/details?id=com.example.trackerapp.droid";

        /// <summary>
        /// On iOS the base is a web address, while on Android it is built from _appName, so the
        /// tracking number is appended to a different kind of link on each platform.
        /// </summary>
        private string _deepLinkUrl => AppConfig.Platform == PlatformOS.iOS
            ? "https://www.tracking.example/track-your-item#/tracking-results/"
            : _appName + "://track-your-item#/tracking-results/";
      
      /// <summary>
      /// Passed as the last argument to ShowAsync, so it is true only on iOS.
      /// </summary>
      private bool _cancelButtonAlignment => AppConfig.Platform == PlatformOS.iOS;

      public string TrackingNumber
      {
         get => _trackingNumber;
         set => _trackingNumber = value;
      }

      public string DeepLinkUrl => _deepLinkUrl + _trackingNumber;

      public bool Validate(string barcode)
      {
         // Whitespace anywhere is removed and the rest is uppercased, so " ab 12 cd " becomes
         // "AB12CD". The cleaned value is stored even when validation fails.
         _trackingNumber =  String.Concat(barcode.Where(c => !Char.IsWhiteSpace(c))).ToUpper();
         return _barcodeValidator.Validate(_trackingNumber);
      }

      public async Task ShowPopup()
      {
        // The analytics view is recorded before the dialog, under a different dictionary for
        // logged-in users and guests.
        if (ProfileDataBroker.ISUserLoggedIn)
        {
          _tealiumManager.TrackView("LeavingTheApp",
            TeliumTrackViewDictionary.LeavingTheAppLoggedInUser);
        }
        else
        {
          _tealiumManager.TrackView("LeavingTheApp",
            TeliumTrackViewDictionary.LeavingTheAppGuest);
        }
        // The link is built before the dialog is awaited, so it uses the tracking number held when
        // the popup opened.
        string deepLinkUrl = _deepLinkUrl+_trackingNumber;

        var result = await _dialogService.ShowAsync(Strings.RMPopupTitle,Strings.RMPopupMessage, Strings.RMLaunchButtonTitle,Strings.Cancel,_cancelButtonAlignment).ConfigureAwait(true);
        
        // Any result other than true is counted as a cancel.
        if(result==true)
        {
          _rmNavigationService.RedirectToRMApp(deepLinkUrl, _appName);
          _tealiumManager.TrackEvent(TealiumEventName.GoToSelveTorAppEvent,
             TealiumTrackEventDictionary.GoToSelveTorAppButton);
        }
        else
        {
             _tealiumManager.TrackEvent(TealiumEventName.LeavingTheAppCancelButtonEvent,
                TealiumTrackEventDictionary.LeavingTheAppCancelButton);
        }
        
      }

      public void RedirectToWeb()
      {
         // The web page link is the same on both platforms and does not use _deepLinkUrl.
         string deepLinkUrl = $"https://www.tracking.example/track-your-item#/tracking-results/{_trackingNumber}";
         _rmNavigationService.RedirectToWeb(deepLinkUrl);
      }
      public void RedirectToStore()
      {
         _rmNavigationService.RedirectToWeb(_storeUrl);
      }
      public bool IsRMAppInstalled()
      {
         return _rmNavigationService.IsRMAppInstalled(_appName);
      }

      public void RedirectToRmApp()
      {
         // On iOS this opens the store with the app identifier; on Android it launches the app
         // with an empty link.
         if (AppConfig.Platform == PlatformOS.iOS)
         {
            _rmNavigationService.RedirectToStore(_appName);
         }
         else
         {
            _rmNavigationService.RedirectToRMApp(string.Empty, _appName);
         }
      }
   }
}
