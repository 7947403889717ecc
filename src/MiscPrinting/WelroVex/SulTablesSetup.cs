// The set-up of the venue's tables that the purchase orders open: the suppliers are the accounts of
// the type Supplier, kept in the accounts list (SolberexAccountsContacts) showing suppliers only.
namespace WelroVex
{
    public class SulTablesSetup : SolberexAccountsContacts
    {
        public enum tableType
        {
            Suppliers = 0,
        }

        public SulTablesSetup(tableType pTable)
            : base(AccountTypes.SuppliersOnly)
        {
        }
    }
}
