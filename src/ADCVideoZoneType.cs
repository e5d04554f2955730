/// <summary>
/// Video zone kinds with fixed codes; None, at zero, is the default.
/// </summary>
public enum ADCVideoZoneType {
	None = 0,
	Interstitial = 1,
	V4VC = 2,
}
