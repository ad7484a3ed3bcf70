/// <summary>
/// Holds one text in English and in Turkish, and s returns the one for the saved language each time
/// it is read.
/// </summary>
public struct A_Dizgi
{
    public string eng;
    public string tr;

    public string s
    {
        get
        {
            return A_Language.IsTurkish() ? tr : eng;
        }
    }

    public void Set(string _eng, string _tr)
    {
        eng = _eng;
        tr = _tr;
    }
}
