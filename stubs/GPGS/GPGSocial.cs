// Stand-in for the Google Play Games social platform (GPGSocial): installed as Social.Active; nobody signs in (Social.localUser stays signed out).
public class GPGSocial : UnityEngine.SocialPlatforms.ISocialPlatform
{
}
