/*
 * Identifies one onboarding slide and carries an IsDisplayed flag.
 */
namespace QUAMELIN.MyParcelLive.Core.Application.Models
{
    public class OnboardingSlide
    {
        public string SlideId { get; set; }
        public bool IsDisplayed { get; set; }
    }
}
