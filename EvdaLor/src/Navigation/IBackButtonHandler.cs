/*
 * Lets a component handle a back-button press and report the outcome as a bool.
 */
namespace EvdaLor.Navigation
{
    public interface IBackButtonHandler
    {
        bool BackButtonPressed();
    }
}
