// Stand-in for the WpfAnimatedGif library, which no package registry here serves. It holds only
// the member the launcher calls and shows the image as a still picture, without animating it.
using System.Windows.Controls;
using System.Windows.Media;

namespace WpfAnimatedGif
{
    public static class ImageBehavior
    {
        public static void SetAnimatedSource(Image obj, ImageSource value)
        {
            obj.Source = value;
        }
    }
}
