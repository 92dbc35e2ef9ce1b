// How a popup dialog was closed. The screens name its OK button several ways; they are one value.
public enum PopupEndResult
{
    OK = 0,
    Ok = OK,
    ok = OK,
    YES = OK,
    Button1 = OK,
    PER_OK = OK,
    PopUpEndResult_Ok = OK,
    YesOrOK = OK,
    Cancel = 1,
}

public delegate void PopUpEndEvent(PopupEndResult result);
