/*
 * Registers the navigation bar controller as a singleton in Awake and holds a reference to its
 * NavigationBarView; Start and Update do nothing.
 */
using BrireFen.WebApi;
using System.Runtime.CompilerServices;

public class NavigationBarController : SingletonMonoBehaviour<NavigationBarController>
{
    public NavigationBarView NavibarView;

    public NavigationBarController()
    {
    }

    private void Awake()
    {
        base.SetInstance(this);
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

}
