// Stand-in for the engine's TextAsset (not the real engine): a text file's content, given by ToString().
namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly string text;

        public TextAsset(string text)
        {
            this.text = text;
        }

        public override string ToString()
        {
            return text;
        }
    }
}
