// Stand-in for Unity's UI components that the scripts set: a label's text and a slider's value.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}
