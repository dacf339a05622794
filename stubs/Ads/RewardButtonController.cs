// Stand-in for the reward-ad service: the controller of the "watch an ad for a reward" button
// shown over the end-of-level overlays. No ad service here, so there is no controller (null), and
// a controller set by a caller reports its own state.
namespace CommonLib
{
	public interface IRewardButtonController
	{
		public static IRewardButtonController RewardButtonController;

		bool IsFinished();
	}
}
