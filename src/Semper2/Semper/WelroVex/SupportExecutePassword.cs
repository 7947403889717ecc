namespace WelroVex
{
    /// <summary>
    /// Asks for the support password before a support command runs; Accepted tells whether it was given.
    /// </summary>
    public class SupportExecutePassword
    {
        public bool Accepted { get; private set; }

        public SupportExecutePassword()
        {
            using (SulSuperPassword superPassword = new SulSuperPassword())
            {
                superPassword.ShowDialog();
                Accepted = superPassword.passwordAccepted;
            }
        }
    }
}
