/*
 * Navigates asynchronously to a content item or to a user's profile.
 */
using System.Threading.Tasks;
using EvdaLor.DataModel;

namespace EvdaLor.Services
{
    internal interface IContentItemsNavigator
    {
        Task NavigateToAsync(IContentItem item);

        Task NavigateToProfileAsync(User user);
    }
}
