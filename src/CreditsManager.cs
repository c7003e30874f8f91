/*
 * Plays the end credits: after a five-second pause a coroutine spawns one CreditsIndividual line
 * per entry of the credits array, in array order, every 1.5 seconds, each flying from bornPos up
 * to targetPos and then handed to finalTransform. Eleven seconds after the last spawn it returns
 * to the main menu by loading scene 0, through the same public BackToMainMenu other code can call.
 * All timing lives in the coroutine, so nothing here runs per frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class CreditsManager : MonoBehaviour
{
    /// <summary>
    /// Prefab that must carry a CreditsIndividual component, since each spawn calls GetComponent on
    /// it and DelayedStart on the result.
    /// </summary>
    [SerializeField] private GameObject creditsIndividual;
    /// <summary>
    /// Canvas every new line is first parented to; bornPos and targetPos are anchored positions
    /// inside it.
    /// </summary>
    [SerializeField] private Transform canvasTransfrom;
    /// <summary>
    /// Passed to every line as its final parent, so finished lines collect under it once their
    /// 1.2-second move ends.
    /// </summary>
    [SerializeField] private Transform finalTransform;

    /// <summary>
    /// Anchored end point of each move, 300 units above bornPos; its z of zero is dropped when
    /// CreditsIndividual stores it as a Vector2.
    /// </summary>
    private Vector3 targetPos = new Vector3(0, 250f);
    /// <summary>
    /// Anchored start point, 50 units below the anchor, cast to Vector2 when passed on.
    /// </summary>
    private Vector3 bornPos = new Vector3(0, -50);

    /// <summary>
    /// One entry per spawned line, shown in this order, headings included; TextMeshPro rich-text
    /// size and color tags inside the strings set the look of each line. Adding or reordering
    /// entries changes the credits directly, and each added entry lengthens the run by 1.5 seconds.
    /// </summary>
    private string[] creditConstans = new string[]
    {
        "<color=\"red\"><size=50>Development team</size></color>",

        "<size=50>Art</size>",

        "2d Art (Subject pictures) <color=\"red\">Vera Holm</color> vera-holm.example",

        "2d Art (Tutorial and Cards) <color=\"red\">Tomas Brand</color>  tomas-brand.example",

        "3d Level artist  - <color=\"red\">Ilse Marten</color> ilse-marten.example",

        "2d art Title image <color=\"red\">Oskar Lind</color> oskar-lind.example",

        "2d art help with images <color=\"red\">Felix Dorn</color>",

        "<size=50>Game design</size>",

        "Lead game designer <color=\"red\">Leon Carver</color>",

        "Game designer <color=\"red\">Quillmark</color>",

        "<size=50>Programming</size>",

        "<color=\"red\">Leon Carver</color>",

        "<size=50>Trailer</size>",

        "<color=\"red\">Framewright</color>",

        "<size=50>Advisors</size>",

        "<color=\"red\">Paul Haller</color>",
        "<color=\"red\">Jonas Weller</color>",

        "<size=50>Third Party Resources</size>",

        "<size=50>2d Art</size>",

        "<color=\"red\">Inkmoth</color> - inkmoth.example",

        "<color=\"red\">Golden Skull Art</color> - linktr.ee/GoldenSkullArt",

        "<color=\"red\">REXARD</color> - portfolio-seven.example/portfolio/",

        "<color=\"red\">N-hance Studio</color> - nhance.studio/",

        "<color=\"red\">FreepikDesigned by Creativetoons</color> www.freepik.com",

        "<color=\"red\">OpenClipart-Vectors</color> pixabay.com/ru/users/openclipart-vectors-30363/?utm_source",

        "<size=50>3d Art and models</size>",

        "<color=\"red\">All * Star Characters</color> - sexysidekicks.com/",

        "<color=\"red\">Clockwise</color> - clockwise.webflow.io/",

        "<color=\"red\">1T Studio</color> - sites.google.com/site/1tstudiodev2/",

        "<color=\"red\">Deniz Aral</color> - Deniz Aral",

        "<color=\"red\">Broken Vector</color> - brokenvector.com/",

        "<color=\"red\">Happy Pixels</color> - happypixels.codes/",

        "<color=\"red\">CG Duck</color> - store.cgduck.pro/",

        "<color=\"red\">Wonder Games</color> - Wonder Games",

        "<color=\"red\">Synty Studios</color> - discord.com/servers/synty-studios-502587764299006004",

        "<color=\"red\">Astrofish Games</color> - astrofishgames.com/",

        "<color=\"red\">Manufactura K4</color> - facebook.com/ManufacturaK4",

        "<color=\"red\">meshwright42</color> - meshwright42.example",

        "<size=50>Effects</size>",

        "<color=\"red\">Sparkfield</color> - sparkfield.example",

        "<color=\"red\">vortexmaker</color> - vortexmaker.example",

        "<color=\"red\">Unity Technologies</color> - unity.com/",

        "<color=\"red\">DAX Entertainment</color> - dazbjax.wixsite.com/dahright",

        "<color=\"red\">Martin Greaves</color> - martin-greaves.example",

        "<color=\"red\">Emberline</color> - emberline-vfx.example/",

        "<color=\"red\">SineVFX</color> - sinevfx.com/",

        "<size=50>Fonts</size>",

        "Goudy Medieval - <color=\"red\">Karl Weiden</color> font-archive.example/designers/weiden/index.htm",

        "Triod Postnaja Medium - <color=\"red\">Samuel Reed</color> samuel.reed@mail.example",
        
        "<size=50>Music</size>",

        "<color=\"red\">Lena Morrow</color> - lena-morrow.example/",

        "<color=\"red\">Peter Voss</color> - Peter Voss",

        "<color=\"red\">Music from #Uppbeat</color> (free for Creators!): uppbeat.io/t/harborsound/corsairs License code: YOUR_LICENSE_CODE",

        "<size=50>Sound</size>",

        "<color=\"red\">Nightfold</color> - nightfold.example",

        "<color=\"red\">Game Sound Solutions</color> - game-sound-solutions.jimdosite.com/",

        "<size=50>Additional sounds effect by</size>",

        "<color=\"red\">SoundUser01</color> - sounduser01.example/sounds/1/",

        "<color=\"red\">SoundUser02</color> - sounduser02.example/sounds/1/",

        "<color=\"red\">SoundUser03</color> - sounduser03.example/sounds/1/",

        "<color=\"red\">SoundUser04</color> - sounduser04.example/sounds/1/",

        "<color=\"red\">SoundUser05</color> - sounduser05.example/sounds/1/",

        "<color=\"red\">SoundUser06</color> - sounduser06.example/sounds/1/",

        "<color=\"red\">SoundUser07</color> - sounduser07.example/sounds/1/",

        "<color=\"red\">SoundUser08</color> - sounduser08.example/sounds/1/",

        "<color=\"red\">SoundUser09</color> - sounduser09.example/sounds/1/",

        "<color=\"red\">SoundUser10</color> - sounduser10.example/sounds/1/",

        "<color=\"red\">SoundUser11</color> - sounduser11.example/sounds/1/",

        "<color=\"red\">SoundUser12</color> - sounduser12.example/sounds/1/",

        "<color=\"red\">SoundUser13</color> - sounduser13.example/sounds/1/",

        "<color=\"red\">SoundUser14</color> - sounduser14.example/sounds/1/",

        "<color=\"red\">SoundUser15</color> - sounduser15.example/sounds/1/",

        "<color=\"red\">SoundUser16</color> - sounduser16.example/sounds/1/",

        "<color=\"red\">SoundUser17</color> - sounduser17.example/sounds/1/",

        "<color=\"red\">SoundUser18</color> - sounduser18.example/sounds/1/",

        "<color=\"red\">SoundUser19</color> - sounduser19.example/sounds/1/",

        "<color=\"red\">SoundUser20</color> - sounduser20.example/sounds/1/",

        "<color=\"red\">SoundUser21</color> - sounduser21.example/sounds/1/",

        "<color=\"red\">SoundUser22</color> - sounduser22.example/sounds/1/",

        "<color=\"red\">SoundUser23</color> - sounduser23.example/sounds/1/",

        "<color=\"red\">SoundUser23</color> - sounduser23.example/sounds/2/",

        "<color=\"red\">SoundUser24</color> - sounduser24.example/sounds/1/",

        "<color=\"red\">SoundUser25</color> sounduser25.example/sounds/1/",

        "<color=\"red\">SoundUser26</color> - sounduser26.example/sounds/1/",

        "<color=\"red\">SoundUser27</color> - sounduser27.example/sounds/1/",

        "<color=\"red\">SoundUser28</color> - sounduser28.example/sounds/1/",

        "<color=\"red\">SoundUser29</color> - sounduser29.example/sounds/1/",

        "<color=\"red\">SoundUser30</color> - sounduser30.example/sounds/1/",

        "<color=\"red\">SoundUser31</color> - sounduser31.example/sounds/1/",

        "<color=\"red\">SoundUser32</color> - sounduser32.example/sounds/1/",

        "<color=\"red\">SoundUser33</color> - sounduser33.example/sounds/1/",

        "<color=\"red\">SoundUser34</color> - sounduser34.example/sounds/1/",

        "<color=\"red\">SoundUser35</color> - sounduser35.example/sounds/1/",

        "<color=\"red\">SoundUser36</color> - sounduser36.example/sounds/1/",

        "<color=\"red\">SoundUser37</color> - sounduser37.example/sounds/1/",

        "<color=\"red\">SoundUser38</color> - sounduser38.example/sounds/1/",

        "<color=\"red\">SoundUser39</color> - sounduser39.example/sounds/1/",

        "<color=\"red\">SoundUser40</color> - sounduser40.example/sounds/1/",

        "<color=\"red\">SoundUser41</color> - sounduser41.example/sounds/1/",

        "<color=\"red\">SoundUser42</color> - sounduser42.example/sounds/1/",

        "<color=\"red\">SoundUser43</color> - sounduser43.example/sounds/1/",

        "<color=\"red\">SoundUser44</color> - sounduser44.example/sounds/1/",

        "<color=\"red\">SoundUser45</color> - sounduser45.example/sounds/1/",

        "<color=\"red\">SoundUser46</color> - sounduser46.example/sounds/1/",

        "<color=\"red\">SoundUser47</color> - sounduser47.example/sounds/1/",

        "<color=\"red\">SoundUser27</color> - sounduser27.example/sounds/2/",

        "<color=\"red\">SoundUser48</color> - sounduser48.example/sounds/1/",

        "<color=\"red\">SoundUser49</color> - sounduser49.example/sounds/1/",

        "<color=\"red\">SoundUser50</color> - sounduser50.example/sounds/1/",

        "<size=50>Skybox</size>",

        "<color=\"red\">Skyforge</color> - skyforge.example/",

        "<color=\"red\">Cloudmere</color> - cloudmere.example/",

        "<size=50>Textures and Terrain</size>",

        "<color=\"red\">Blink</color> - blinkstudios.dev/",

        "<color=\"red\">A dog's life software</color> - telias.free.fr/",

        "<color=\"red\">Unity Technologies</color> - unity.com/",

        "<color=\"red\">Texel Monk</color> - texelmonk.example",

        "<color=\"red\">AMD</color> - MIT License Copyright 2021 AMD. - matlib.gpuopen.com/main/materials/all",

        "<color=\"red\">Hugo Brenner</color> - Texture Haven materials by Hugo Brenner. License MIT Public Domain. Link to the original: polyhaven.com/all?a=Hugo%20Brenner",

        "<color=\"red\">Arden Pike</color> Texture Haven material by Arden Pike. License MIT Public Domain. Link to the original: polyhaven.com/all?a=Arden%20Pike",

        "<color=\"red\">Milo Hart</color> Texture Haven material by Milo Hart. License MIT Public Domain, Link to the original: polyhaven.com/all?a=Milo%20Hart"
    };

    /// <summary>
    /// Seconds before the first line appears, awaited once at the top of the coroutine.
    /// </summary>
    private float primaryDelay = 5f;

    private void Start()
    {
        // Start only launches the coroutine; the whole credits run, including the return to the
        // menu, happens inside it.
        StartCoroutine(CreateIndividualCredits());
    }

    /// <summary>
    /// Total running time is primaryDelay plus 1.5 s per entry plus 11 s, because the loop waits
    /// after every spawn including the last; e.g. with 60 entries it is 5 + 60 × 1.5 + 11 = 106
    /// seconds before the menu loads.
    /// </summary>
    IEnumerator CreateIndividualCredits()
    {
        yield return new WaitForSeconds(primaryDelay);

        // Runs once per entry with no early exit, so an empty array goes straight to the final
        // wait.
        for (int i = 0; i < creditConstans.Length; i++)
        {
            // go is overwritten each pass; earlier lines are not referenced again here and keep
            // running on their own components.
            go = Instantiate(creditsIndividual);
            // worldPositionStays false gives the instance canvas-local layout, so the anchored
            // positions passed next are measured in this canvas rather than in world space.
            go.transform.SetParent(canvasTransfrom, false);
            // Each line's 1.2-second flight starts at this call with its own text.
            go.GetComponent<CreditsIndividual>().DelayedStart((Vector2)bornPos, targetPos, finalTransform, creditConstans[i]);
            // The 1.5-second gap is longer than the 1.2-second flight in CreditsIndividual, so
            // each line has reached targetPos and moved under finalTransform before the next one
            // is born at bornPos.
            yield return new WaitForSeconds(1.5f);
        }

        // Extra time after the last spawn, counted from the end of its 1.5-second gap, before
        // leaving.
        yield return new WaitForSeconds(11);

        // Uses the same public method that other code or UI can call, so the click sound plays on
        // this automatic exit too.
        BackToMainMenu();
    }

    /// <summary>
    /// Holds only the most recently spawned line; nothing else reads it.
    /// </summary>
    GameObject go;

    public void BackToMainMenu()
    {
        // The sound is requested before the load, so it is triggered on automatic and manual exits
        // alike.
        AudioRepository.PlaySound("ButtonClick");
        // Build index 0; loading in the default single mode unloads this scene, which also stops
        // the coroutine if this is called mid-run.
        SceneManager.LoadScene(0);
    }
}
