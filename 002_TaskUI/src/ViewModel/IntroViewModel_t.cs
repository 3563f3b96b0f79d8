/*
 * Supplies a fixed video address for an intro screen and, on entry, sets the navigation state's
 * DoNotShowStartUpShown flag to true.
 */
using System;
using System.Threading.Tasks;

using Common.Services;
using Common.View;

namespace TaskUI.ViewModel
{
    public sealed class IntroViewModel_t : TaskUIViewModelBase_t
    {
        public const string VideoUriPropertyName = "VideoUri";

        /// <summary>
        /// Fixed address exposed read-only through VideoUri, so it never raises change
        /// notification.
        /// </summary>
        private Uri mVideoUri = new Uri("http://www.youtube.com/embed/X3fmNBCL9R4?autoplay=1&fs=0&html5=1");

        public IntroViewModel_t(NavigationServiceIntf_t aNavService) : base(aNavService)
        {

        }

        public override Task Initialize(NavigationAction_t aAction)
        {
            NavService.NavigationState.DoNotShowStartUpShown = true;
            return Task.FromResult(0);
        }

        public Uri VideoUri
        {
            get { return mVideoUri; }
        }

        protected override void SetupCommands()
        {
        }
    }
}
