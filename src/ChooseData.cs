/*
 * The player's choices for a run: the boosts taken along.
 */
using System.Collections.Generic;

public class ChooseData
{
    public List<int> BoostIDs;
}
