/*
 * Holds six quality values that are all readonly, so each is set once by the constructor and
 * cannot change after creation.
 */
using UnityEngine;

public class DeviceQualitySetting
{
    public readonly int framerate;
    public readonly int antialiasFactor;
    public readonly int resolutionScale;
    public readonly int numAIPlayers;
    public readonly int numProbingRays;
    public readonly bool isAnimated;


	/// <summary>
	/// Each argument is copied into the field of the same name, with no range or consistency
	/// checks.
	/// </summary>
	public DeviceQualitySetting(int framerate, int antialiasFactor, int resolutionScale,
		int numAIPlayers, int numProbingRays, bool isAnimated)
	{
		this.framerate = framerate;
		this.antialiasFactor = antialiasFactor;
		this.resolutionScale = resolutionScale;
		this.numAIPlayers = numAIPlayers;
		this.numProbingRays = numProbingRays;
		this.isAnimated = isAnimated;
	}
}
