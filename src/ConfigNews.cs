/*
 * Plain data holder of five public string fields, with no methods.
 */
using UnityEngine;
using Newtonsoft.Json;

public class ConfigNews
{
	public string postDate;
	public string title;
	public string message;
	public string url;
	public string urlText;
}
