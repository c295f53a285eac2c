/*
 * Provides the settings keys and value for onboarding slides, and a shared list of slides in list
 * order.
 */
using System.Collections.Generic;

namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    public class OnboardingDetails
    {
        public const string OnboardingSlidesKey = "OnboardingSlides";
        public const string CloseOnboardingSlidesKey = "CloseOnboardingScreens";
        public const string CloseOnboardingSlidesValue = "true";


        /// <summary>
        /// A single static, mutable list, so changing a slide's IsDisplayed here changes it for
        /// every reader.
        /// </summary>
        public static List<OnboardingSlide> AllSlides = new List<OnboardingSlide>()
        {
            new OnboardingSlide()
            {
                SlideId = "1_AutoTrack"
            },
            new OnboardingSlide()
            {
                SlideId = "2_OfferDiscounts"
            }
        };
    }
}
