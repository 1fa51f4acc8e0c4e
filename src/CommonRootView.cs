/*
 * Shows or hides the header, footer, navigation bar and option button of the shared UI. Awake
 * finds these by child name once and keeps references, while the back button and the navigation
 * label are looked up again on each call.
 */
using UnityEngine;

public class CommonRootView : SingletonMonoBehaviour <CommonRootView >
{
	GameObject generalUIRoot;

	GameObject header;
	public	GameObject footer;
	public	GameObject navigationBar;
	GameObject optionButton;

	UILabel optionButtonLavel;

	void Awake()
    {
		SetInstance(this);
		generalUIRoot = this.gameObject;

		header = this.gameObject.SearchChild("Header");
		footer = this.gameObject.SearchChild("Footer");
		navigationBar = this.gameObject.SearchChild("NavigationBar");

		// The option button and its label are searched for only under NavigationBar; if either is
		// absent, its field stays null.
		GameObject optionButtonObject = navigationBar.SearchChild("OptionButton");
		if( optionButtonObject != null )
		{
			optionButton = optionButtonObject;


			UILabel label = optionButtonObject.GetComponentInChildren<UILabel>();

			if( label != null )
			{
				optionButtonLavel = label;
			}
		}
    }
	
	void Start()
	{
	}

	
	public void TurnOnHeaderFooter()
	{
		header.SetActive( true );
		footer.SetActive( true );
		navigationBar.SetActive( true );
	}
	
	
	public void TurnOffHeaderFooter()
	{
		header.SetActive( false );
		footer.SetActive( false );
		navigationBar.SetActive( false );
	}


	/// <summary>
	/// Hides the same three objects as TurnOffHeaderFooter.
	/// </summary>
	public void TurnOnFullDisplay(){
		header.SetActive( false );
		footer.SetActive( false );
		navigationBar.SetActive( false );
	}
	
	public void TurnOnOpitonButton()
	{
		optionButton.SetActive( true );
	}
	
	public void TurnOffOpitonButton()
	{
		optionButton.SetActive( false );
	}
	
	public void SetOpitonLabel( string labelValue )
	{
		optionButtonLavel.text = labelValue;
	}

	public void TurnOnNavigationBar()
	{
		navigationBar.SetActive( true );
	}
	
	public void TurnOffNavigationBar()
	{
		navigationBar.SetActive( false );
	}

	public void TurnOnNavigationBackButton()
	{
		navigationBar.SearchChild("BackButton").SetActive( true );
	}
	
	public void TurnOffNavigationBackButton()
	{
		navigationBar.SearchChild("BackButton").SetActive( false );
	}

	public void SetNavigationBarLable(string Text)
	{
		// Only this method checks navigationBar for null before using it.
		if( navigationBar != null )
		{
			navigationBar.SearchChild("Label").GetComponent<UILabel>().text = Text;
		}
	}
}
