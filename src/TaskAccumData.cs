/*
 * A daily task whose records add up during the run (MatchType "0", events) instead of being
 * compared one by one.
 */
public class TaskAccumData : TaskData
{
    public int TimesCurrent;
}
