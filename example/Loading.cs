// Scene 4 `loadingscence`: the saved totals, two images that close as the next scene loads, a start button,
// and the bar whose two halves slide apart.
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static class Loading
{
    public static void Build()
    {
        var canvas = Ui("loading");
        var bar = Ui("bar", canvas);
        Image bg1 = Image("bg1", bar, new Sprite("bar top")), bg2 = Image("bg2", bar, new Sprite("bar bottom"));
        bar.Add<loadinbar>(l => { l.bg1 = bg1; l.bg2 = bg2; });
        Image img1 = Image("img1", canvas, new Sprite("left"), -200, 363), img2 = Image("img2", canvas, new Sprite("right"), 200, 363);
        Text coins = Text("coins", canvas), diamonds = Text("diamonds", canvas);
        Button("start", canvas, "LoadingScreen.startBtn");
        canvas.Add<LoadingScreen>(s => { s.img1 = img1; s.img2 = img2; s.Ctext = coins; s.Dtext = diamonds; });
    }
}
