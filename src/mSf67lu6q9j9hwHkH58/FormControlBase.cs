namespace mSf67lu6q9j9hwHkH58
{
    public class FormControlBase
    {
    }
}
