using CommonLib;

namespace BeatThemAll
{
	/// <summary>
	/// Handle kept on a particle: the asset reference it was created with.
	/// </summary>
	public struct AssetRef_fh<T> where T : class
	{
		public AssetRef_s<T> assetRef;

		public AssetRef_fh(ref AssetRef_s<T> assetRef)
		{
			this.assetRef = assetRef;
		}

		public bool is_null() => assetRef.IsNull;

		public T spriteData => assetRef.Get();
	}
}
