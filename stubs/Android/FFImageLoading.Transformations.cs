// Stand-in for FFImageLoading's transformations (Xamarin.FFImageLoading.Transformations):
// CircleTransformation, as the Android head asks for it. Nothing is transformed here.
namespace FFImageLoading.Transformations
{
    public class CircleTransformation : FFImageLoading.Work.ITransformation
    {
        public CircleTransformation()
        {
        }

        public CircleTransformation(double borderSize, string borderHexColor)
        {
        }
    }
}
