/*
 * Picks fighters by index into UFE.config.characters and spawns their models: the player's from
 * the stored current boxer, the enemy's from enemyIndex, which the up and down methods step around
 * the array. Only the enemy model is held, so each InstantiateEnemy destroys the previous one
 * first. Awake records the main camera's starting pose, which setCameraToInitialPosition later
 * puts back.
 */
using UnityEngine;

/// <summary>
/// Bridge between the game's menus and UFE: picks the fighters from UFE.config.characters, shows
/// their models (tagged Player1 and Player2) and starts the fight.
/// </summary>
public class UFEBridgeScript : MonoBehaviour
{
    public enum MenuState { VERSUS_MENU }

    public static UFEBridgeScript instance;
    public static MenuState state;
    public int enemyIndex;
    public string enemyName;
    public GameObject HeaderMenu;
    GameObject enemyModel;
    Transform mainCamera;
    Vector3 cameraPosition;
    Quaternion cameraRotation;

    void Awake()
    {
        instance = this;
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
        cameraPosition = mainCamera.position;
        cameraRotation = mainCamera.localRotation;
    }

    public void selectMyPlayer()
    {
        UFE.config.player1Character = UFE.config.characters[GameConstants.getCurrentPlayer()];
        GameObject model = Instantiate(UFE.config.player1Character.characterPrefab) as GameObject;
        model.tag = "Player1";
    }

    public void InstantiateEnemy()
    {
        UFE.config.player2Character = UFE.config.characters[enemyIndex];
        enemyName = UFE.config.player2Character.characterName;
        Destroy(enemyModel);
        enemyModel = Instantiate(UFE.config.player2Character.characterPrefab) as GameObject;
        enemyModel.tag = "Player2";
    }

    public void enemyChangeIndexUp()
    {
        // With 30 characters, index 29 steps up to 0.
        enemyIndex = (enemyIndex + 1) % UFE.config.characters.Length;
        InstantiateEnemy();
    }

    public void enemyChangeIndexDown()
    {
        // Adding Length before subtracting keeps the operand non-negative, so index 0 steps down
        // to 29 rather than -1.
        enemyIndex = (enemyIndex + UFE.config.characters.Length - 1) % UFE.config.characters.Length;
        InstantiateEnemy();
    }

    public void selectEnemy()
    {
        UFE.config.player2Character = UFE.config.characters[enemyIndex];
    }

    /// <summary>
    /// Sets both fighters from the stored boxer and enemyIndex before StartGame, without spawning
    /// models.
    /// </summary>
    public void fightMenuCalled()
    {
        UFE.config.player1Character = UFE.config.characters[GameConstants.getCurrentPlayer()];
        selectEnemy();
        UFE.StartGame();
    }

    public void setCameraToInitialPosition()
    {
        mainCamera.position = cameraPosition;
        mainCamera.localRotation = cameraRotation;
    }
}
