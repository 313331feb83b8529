/*
 * Selects where a new avatar comes from, an image or BelmeMex, with values fixed at 0 and 1.
 */
namespace EvdaLor.Services
{
    public enum AvatarSource
    {
        Image = 0,
        BelmeMex = 1
    }
}
