using UnityEngine;
using UnityEngine.UI;

namespace cyberio {
    /// <summary>
    /// The top bar: the club's name and logo, the managed club's cash, the player's credits and
    /// Continue, which moves the game on to the managed club's next match.
    /// </summary>
    public class TopBar : MonoBehaviour {
        public void ShowManagedClub() {
            ShowClub(Game.GetCurrentUserClubID());
            ManagedClub club = Game.instance.ManagedClub[Game.instance.g_currUser];
            transform.Find("Cash").gameObject.SetActive(true);
            transform.Find("Cash/Text").GetComponent<Text>().text = Helpers.GetValueText((int)club.Balance, true);
        }

        /// <summary>
        /// Another club's name and logo; its cash is not the player's to see.
        /// </summary>
        public void ShowUnmanagedClub(short clubID) {
            ShowClub(clubID);
            transform.Find("Cash").gameObject.SetActive(false);
        }

        void ShowClub(short clubID) {
            transform.Find("TeamName").GetComponent<Text>().text = Club.GetName(clubID);
            string logo = Game.instance.g_ClubData[clubID].LogoFilename;
            Game.instance.StartCoroutine(Game.instance.LoadImage(Helpers.GetClubImageUrl(logo), logo, transform.Find("ClubLogo").GetComponent<Image>(),
                Game.instance.cachedClubImages, "SM2019_club_image_cache", "https://images.example/images/logos/clubs/"));
            transform.Find("Credits/Text").GetComponent<Text>().text = Game.instance.SMCredits.ToString();
            Button next = transform.Find("Continue").GetComponent<Button>();
            next.onClick.RemoveAllListeners();
            next.onClick.AddListener(Game.instance.ContinueToNextFixture);
        }
    }
}
