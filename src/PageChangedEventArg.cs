/// <summary>
/// An event payload that carries a starting page and a page size; GetEventArgsType always returns
/// 0.
/// </summary>
public class PageChangedEventArg : NotifyArgs
{
    public int StartPage;
    public int PageSize;
    public PageChangedEventArg(int startPage, int pageSize)
    {
        StartPage = startPage;
        PageSize = pageSize;
    }
    public int GetEventArgsType()
    {
        return 0;
    }
}
