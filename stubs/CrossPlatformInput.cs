// Stand-in for Unity Standard Assets' CrossPlatformInput namespace, which PlayName names;
// nothing in it is called.
namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
    }
}
