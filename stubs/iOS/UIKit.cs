// Stand-in for Apple's UIKit as bound for .NET on iOS (namespace UIKit): the view controller the
// game presents Game Center screens on, and the application object asked to open URLs. Nothing is
// drawn: presenting and dismissing only call the completion. No URL can be opened here.
using System;
using Foundation;

namespace UIKit
{
    public class UIViewController : NSObject
    {
        public virtual void PresentViewController(UIViewController viewControllerToPresent, bool animated, Action completionHandler)
            => completionHandler?.Invoke();

        public virtual void DismissViewController(bool animated, Action completionHandler)
            => completionHandler?.Invoke();
    }

    public class UIApplication : NSObject
    {
        public static UIApplication SharedApplication { get; } = new UIApplication();

        public bool CanOpenUrl(NSUrl url) => false;

        public bool OpenUrl(NSUrl url) => false;
    }
}
