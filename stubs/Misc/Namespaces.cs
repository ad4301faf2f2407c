// Stand-in for outside namespaces that the scripts only name in using lines: DOTween
// (DG.Tweening) and Unity Standard Assets (Vehicles.Car, ImageEffects).
namespace DG.Tweening
{
    // Empty placeholder: a namespace needs a type to exist.
    internal class TweeningPlaceholder
    {
    }
}

namespace UnityStandardAssets.Vehicles.Car
{
    // Empty placeholder: a namespace needs a type to exist.
    internal class CarPlaceholder
    {
    }
}

namespace UnityStandardAssets.ImageEffects
{
    // Empty placeholder: a namespace needs a type to exist.
    internal class ImageEffectsPlaceholder
    {
    }
}
