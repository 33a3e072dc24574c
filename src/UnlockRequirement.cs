/*
 * Serializable pair of a carrot id and how many of it are needed.
 */
using System;

[Serializable]
public class UnlockRequirement
{
	public string carrotId;
	public int carrotAmount;
}
