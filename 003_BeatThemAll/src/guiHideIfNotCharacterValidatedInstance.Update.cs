namespace BeatThemAll
{
	public sealed partial class GuiHideIfNotCharacterValidatedInstance
	{
		/// <summary>
		/// Hidden until the player of the context has validated its character.
		/// </summary>
		protected sealed override void internal_update ( GuiHideIfNotCharacterValidatedData data )
		{
			hidden = !context_v.validated;
		}
	}
}
