// Stand-in for the mobile plug-in's image save result, the type GameOver's handler takes.
public class UM_ImageSaveResult
{
	public bool IsSucceeded;
}
