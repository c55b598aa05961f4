/*
 * Holds two integers, a build resource value and its price, with no behavior.
 */
using tcgData;

public class CardBuildRes
{
	public int nBuild_Resource;
	public int nBuild_Resource_Price;
}
