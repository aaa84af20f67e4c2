// Stand-in for XNA's GamerServices trial and marketplace service, which MonoGame does not have.
// It answers trial (unpaid); its marketplace shows nothing and leaves the game unpaid.
namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        public static bool IsTrialMode
        {
            get { return true; }
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
        }
    }
}
