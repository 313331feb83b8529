using Android.Runtime;

namespace BelmeMex.API.Models;

/// <summary>
/// Binding over the Java interface of models that carry an id.
/// </summary>
[Register("com/vk/sdk/api/model/Identifiable", "", "")]
public interface IIdentifiable : IJavaObject
{
}
