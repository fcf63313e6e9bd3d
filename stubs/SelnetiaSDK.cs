// Stand-in for the ad and store SDK, which is not on this machine: it shows no ad, opens no store and
// only prints what was asked.
using System;

public class SelnetiaSDK
{
    public static SelnetiaSDK instance = new SelnetiaSDK();

    public void ShowBanner() => Console.WriteLine("SDK: ShowBanner");
    public void AdBeforeGamePlay() => Console.WriteLine("SDK: AdBeforeGamePlay");
    public void RateUsRUL() => Console.WriteLine("SDK: RateUsRUL");
    public void MoreGames() => Console.WriteLine("SDK: MoreGames");
}
