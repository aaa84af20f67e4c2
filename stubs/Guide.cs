// Stand-in for XNA's GamerServices trial and marketplace service, which MonoGame does not have.
// It answers trial (unpaid); its marketplace shows nothing and leaves the game unpaid. Only a
// test's own call to SetPaidForTest may change that.
namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        static bool paid;

        public static bool IsTrialMode
        {
            get { return !paid; }
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
        }

        internal static void SetPaidForTest(bool value)
        {
            paid = value;
        }
    }
}
