/*
 * Plain data holder of three public integer fields, with no methods.
 */
using UnityEngine;
using Newtonsoft.Json;

public class ConfigAdSetting
{
	public int frequency;
	public int startPuzzle;
	public int endPuzzle;
}
