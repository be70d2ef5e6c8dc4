namespace WelbeVel.LoadingScreen.Api
{
	/// <summary>
	/// Single replaces the scenes that are open; Additive adds the scene to them.
	/// </summary>
	public enum LoadMode
	{
		Single,
		Additive
	}
}
