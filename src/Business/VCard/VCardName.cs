namespace Daldevel.RemoteDesktopManager.Business.VCard
{
    /// <summary>
    /// The parts of the N line of a card.
    /// </summary>
    public class VCardName
    {
        public string AdditionalNames { get; set; }

        public string FirstName { get; set; }

        public string HonorificPrefix { get; set; }

        public string LastName { get; set; }
    }
}
