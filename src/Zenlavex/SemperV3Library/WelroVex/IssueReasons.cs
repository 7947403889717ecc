// The reason that stock is issued: the maker's reason question (SulReason) asked for stock.
namespace WelroVex
{
    public class IssueReasons : SharedUtils.SulReason
    {
        public IssueReasons()
            : base("Reason for issuing the stock :")
        {
        }
    }
}
