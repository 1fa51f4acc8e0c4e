/*
 * Fills the SpriteRenderers of the opening sequence with sprites from the "Tutorial_textures"
 * asset bundle. Start launches one coroutine that makes 43 sequential loads, each waiting for the
 * previous one. Each load's result goes to the child object whose name matches the asset name.
 * After the last assignment, animationStartTrigger becomes true, which isLoading reports.
 * SwitchTheAnimation pauses or resumes the Animator, and onOpeningAnimationEnded hands over to the
 * next tutorial page.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using BrireFen.AssetBundleSystem;

public class OpeningControl : ArcMonoBehaviour
{
    /// <summary>
    /// A single slot shared by every load. The load callback writes into it, and the loading
    /// coroutine reads it right after each wait, so it only ever holds the latest result.
    /// </summary>
    private Sprite sprite;
    private Material material;

    /// <summary>
    /// False while sprites are still being assigned. It is set to true only once, after the final
    /// load.
    /// </summary>
    private bool animationStartTrigger;

    void Start()
    {
        // This is reset before the coroutine starts, so isLoading is false during the whole
        // loading pass.
        animationStartTrigger = false;

        StartCoroutine(openingSpriteLoading());
    }

    /// <summary>
    /// Returns true once loading has finished, despite its name. Callers waiting for the opening to
    /// be ready should wait for true.
    /// </summary>
    public bool isLoading()
    {
        return animationStartTrigger;
    }

    void Update()
    {
    }

    /// <summary>
    /// The loads run strictly in the order written, one per block, and each block follows the same
    /// steps: clear sprite, wait for the load, find the child, assign. Children filled early
    /// already show their sprites while later ones are still empty, until the trigger is set at the
    /// end.
    /// </summary>
    private IEnumerator openingSpriteLoading()
    {
        // Every child lookup starts from the object this component is on.
        var OpeningObj = this.gameObject;
        // Clearing the slot first means that a load which never calls back leaves the renderer
        // with null rather than the previous block's sprite.
        sprite = null;
        // Yielding on StartCoroutine suspends this coroutine until the nested load finishes. The
        // sprite field is read only after that, so the code depends on the callback having run by
        // then.
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "OpeningText_1", (r) =>
        {
            sprite = r;
        }));
        // The child's name must equal the sprite name just loaded, because the same string is used
        // for both the asset and the lookup.
        var ImageObj = OpeningObj.SearchChild("OpeningText_1");
        // This replaces whatever sprite the renderer had before, including one set in the scene.
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        // ImageObj is reassigned in every block, so it only refers to the child for the current
        // step.
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "OpeningText_1_2", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("OpeningText_1_2");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "OpeningText_2", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("OpeningText_2");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "OpeningText_2_2", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("OpeningText_2_2");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "OpeningText_3", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("OpeningText_3");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "OpeningText_3_2", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("OpeningText_3_2");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        // animation "A"
        sprite = null;
        // The block count here starts the 1_ scene sprites. From this point the text sprites are
        // all assigned, and the scene pieces fill in one by one.
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "1_background", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("1_background");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "1_charactors", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("1_charactors");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "1_hill", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("1_hill");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "1_meteor", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("1_meteor");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        // 1_town is the last of the 1_ group. All five of its renderers have sprites only after
        // this assignment.
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "1_town", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("1_town");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        // Animation "B"

        sprite = null;
        // Fourteen 2_ sprites follow, from 2_tree to 2_background, in the order written rather
        // than by name. The order only decides which renderer fills first.
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "2_tree", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("2_tree");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "2_pot", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("2_pot");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "2_piano", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("2_piano");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;
        
        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "2_organ", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("2_organ");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "2_meteor", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("2_meteor");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "2_man", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("2_man");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "2_kettle", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("2_kettle");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "2_flower", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("2_flower");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "2_family", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("2_family");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "2_cup", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("2_cup");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "2_cat", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("2_cat");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "2_boy", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("2_boy");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "2_bear", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("2_bear");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        // The background of this group is loaded after its foreground pieces, so for a short time
        // those pieces can show with no background sprite behind them.
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "2_background", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("2_background");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        //　cut-out_textures
        sprite = null;
        // The _note sprites and 2_grass each go to their own child with the identical name,
        // separate from the child of the same base name filled earlier, for example 2_cat.
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "2_cat_note", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("2_cat_note");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "2_flower_note", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("2_flower_note");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "2_flower_note", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("2_flower_note");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "2_organ_note", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("2_organ_note");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "2_other_note", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("2_other_note");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;
        
        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "2_tree_note", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("2_tree_note");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "2_pot_note", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("2_pot_note");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "2_grass", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("2_grass");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        //family
        sprite = null;
        // 2_family1 to 2_family3 are children distinct from 2_family, and each gets its own
        // sprite.
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "2_family1", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("2_family1");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "2_family2", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("2_family2");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        
        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "2_family3", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("2_family3");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        //　Animation "C"
        sprite = null;
        // The last group of seven 3_ sprites. Its final load, 3_town, is the one that comes right
        // before the trigger.
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "3_background", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("3_background");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "3_hill", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("3_hill");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "3_luka", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("3_luka");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "3_meiko_kaito", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("3_meiko_kaito");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "3_miku", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("3_miku");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "3_rin_len", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("3_rin_len");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        sprite = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("Tutorial_textures", "3_town", (r) =>
        {
            sprite = r;
        }));
        ImageObj = OpeningObj.SearchChild("3_town");
        ImageObj.GetComponent<SpriteRenderer>().sprite = sprite;

        // This is reached only when every block has run. If the coroutine stops early, for
        // instance because the object is deactivated, isLoading keeps returning false.
        animationStartTrigger = true;
    }

    /// <summary>
    /// The Animator is looked up on each call. A speed of 0 freezes it on its current frame with
    /// its state kept, and true restores normal speed.
    /// </summary>
    public void SwitchTheAnimation(bool switchingFlg)
    {
        var animator = this.gameObject.GetComponent<Animator>();

        if (switchingFlg)
            animator.speed = 1.0f;
        else
            animator.speed = 0.0f;
    }

    public void onOpeningAnimationEnded()
    {
        var tutorialSceneController = SingletonMonoBehaviour<TutorialSceneController>.Instance;
        // The next page is requested before the destroy. Destroy takes effect at the end of the
        // frame, so both steps complete in this call.
        tutorialSceneController.NextPage("Tutorial01");
        // The lookup starts at the hierarchy root, so Tutorial00 can be anywhere in this object's
        // hierarchy rather than only under it.
        var ObjOP = this.gameObject.transform.root.gameObject.SearchChild("Tutorial00");
        Destroy(ObjOP);
    }


}
