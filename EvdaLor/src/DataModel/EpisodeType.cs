/*
 * Marks an episode as part of the main story or an additional story.
 */
namespace EvdaLor.DataModel
{
    public enum EpisodeType
    {
		MainStory,
		AdditionalStory
    }
}
