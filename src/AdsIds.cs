/// <summary>
/// This app's own store page, so that the cross-promotion icons never advertise the game itself.
/// </summary>
public static class AdsIds {

    public static string appId = "https://play.google.com/store/apps/details?id=com.galmerix.universal.usa.city.cinema.manager.movie.booking.game";

}
