/*
 * Registers a managed class with the Objective-C runtime as HelpshiftApi and exposes its methods
 * under the selectors named in their Export attributes.
 */
using ObjCRuntime;
using Foundation;
using UIKit;

namespace Helpshift {
    [Register("HelpshiftApi", true)]
    public sealed class HelpshiftApi : NSObject {

        static HelpshiftApi()
        {
        }

        /// <summary>
        /// Three colons, one per parameter.
        /// </summary>
        [Export("installWithPlatformId:domain:config:")]
        public void InstallWithPlatformId(string platformId, string domain, NSDictionary config)
        {
        }

        [Export("showFAQsWithViewController:config:")]
        public void ShowFAQsWithViewController(UIViewController viewController, NSDictionary config) {
        }
    }
}
