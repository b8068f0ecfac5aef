namespace SplitTheBill.Infrastructure.Speech
{
    public partial class TextToCommandConverter
    {
    }
}
