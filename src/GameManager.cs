/// <summary>
/// The game's state, one instance for the whole run, so that it carries over between scene loads.
/// </summary>
public class GameManager {

	public static GameManager Instance = new GameManager();

	public bool gameover;
	public bool win;
	public bool player1;
	public bool player2;
	public bool player3;
	public bool tag;
	public bool b_ExitDialogEnable;
	public int Counter;
}
