// Stand-in for Android's Android.Content.Context and Android.OS.Bundle: only what the app calls.
namespace Android.Content
{
    public class Context
    {
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}
