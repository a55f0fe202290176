/*
 * Project milestones with explicit values 1 to 3; the default 0 matches none of them.
 */
namespace EltaRia.BusinessLayer
{
    public enum DefaultProjectMilestone
    {
        Unscheduled = 1,
        Scheduled = 2,
        Completed = 3,
    }
}
