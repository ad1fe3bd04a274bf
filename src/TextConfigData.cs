/// <summary>
/// Every UI text in the seven languages, in the order of TextConfig's _LANG_ constants (SK, EN,
/// DE, FR, PT, ES, IT). Each entry is "text~size"; the size is the label's font size.
/// </summary>
public class TextConfigData
{
    /// <summary>
    /// Each of the eighteen text arrays below holds exactly this many entries, one per language in
    /// the order given above.
    /// </summary>
    public int _iTotalSupportLanguages = 7;
    /// <summary>
    /// Taken from TextConfig._TEXT_TOTAL, so it follows that constant rather than counting the
    /// arrays in this class.
    /// </summary>
    public int _iTotalTexts = TextConfig._TEXT_TOTAL;

    /// <summary>
    /// Each entry carries its own size after the '~'; no text contains a '~' itself, so every entry
    /// has exactly one separator between text and size.
    /// </summary>
    public string[] _sRestart = { "REŠTART~1.2", "RESTART~1.2", "NEUSTART~1.2", "REJOUER~1.2", "REINICIAR~1.2", "REINICIAR~1.2", "RICOMINCIA~1.2" };
    /// <summary>
    /// Sizes differ within one array: the Spanish entry is 1.1 while the other six are 1.2, so the
    /// size must be read per entry, not per array.
    /// </summary>
    public string[] _sInstructions = { "INŠTRUKCIE~1.2", "INSTRUCTIONS~1.2", "ANLEITUNG~1.2", "INSTRUCTIONS~1.2", "INSTRUÇÕES~1.2", "INSTRUCCIONES~1.1", "ISTRUZIONI~1.2" };
    public string[] _sPause = { "PAUZA~1.4", "PAUSE~1.4", "PAUSE~1.4", "PAUSE~1.4", "PAUSA~1.4", "PAUSA~1.4", "PAUSA~1.4" };
    /// <summary>
    /// The \n breaks split the label into three lines; only the German entry uses 0.55, the others
    /// 0.6.
    /// </summary>
    public string[] _sControlsTouch = {
        "Ťukni na obrazovku\nalebo stlač medzerník\na bodka vyskočí.~0.6",
        "Tap the screen\nor press space\nto make the dot jump.~0.6",
        "Tippe auf den Bildschirm\noder drücke die Leertaste,\ndamit der Punkt springt.~0.55",
        "Touche l'écran\nou appuie sur espace\npour faire sauter le point.~0.6",
        "Toque no ecrã\nou prima espaço\npara o ponto saltar.~0.6",
        "Toca la pantalla\no pulsa espacio\npara que el punto salte.~0.6",
        "Tocca lo schermo\no premi spazio\nper far saltare il punto.~0.6" };
    public string[] _sReallyQuit = { "Naozaj skončiť?~0.8", "Really quit?~0.8", "Wirklich beenden?~0.8", "Vraiment quitter ?~0.8", "Sair mesmo?~0.8", "¿Salir de verdad?~0.8", "Uscire davvero?~0.8" };
    public string[] _sLevel = { "ÚROVEŇ~1.0", "LEVEL~1.0", "LEVEL~1.0", "NIVEAU~1.0", "NÍVEL~1.0", "NIVEL~1.0", "LIVELLO~1.0" };
    public string[] _sLevels = { "ÚROVNE~1.2", "LEVELS~1.2", "LEVELS~1.2", "NIVEAUX~1.2", "NÍVEIS~1.2", "NIVELES~1.2", "LIVELLI~1.2" };
    public string[] _sShop = { "OBCHOD~1.2", "SHOP~1.2", "SHOP~1.2", "BOUTIQUE~1.2", "LOJA~1.2", "TIENDA~1.2", "NEGOZIO~1.2" };
    /// <summary>
    /// The French entry is 1.0 while the rest of this array are 1.2.
    /// </summary>
    public string[] _sGameOver = { "KONIEC HRY~1.2", "GAME OVER~1.2", "SPIELENDE~1.2", "PARTIE TERMINÉE~1.0", "FIM DE JOGO~1.2", "FIN DEL JUEGO~1.2", "FINE PARTITA~1.2" };
    public string[] _sNewRecord = { "NOVÝ REKORD~0.9", "NEW RECORD~0.9", "NEUER REKORD~0.9", "NOUVEAU RECORD~0.9", "NOVO RECORDE~0.9", "NUEVO RÉCORD~0.9", "NUOVO RECORD~0.9" };
    /// <summary>
    /// Only the Italian entry drops to 0.8; the other six are 0.9.
    /// </summary>
    public string[] _sWin = { "ÚROVEŇ SPLNENÁ~0.9", "LEVEL COMPLETE~0.9", "LEVEL GESCHAFFT~0.9", "NIVEAU RÉUSSI~0.9", "NÍVEL CONCLUÍDO~0.9", "NIVEL COMPLETADO~0.9", "LIVELLO COMPLETATO~0.8" };
    public string[] _sLose = { "ÚROVEŇ NESPLNENÁ~0.9", "LEVEL FAILED~0.9", "LEVEL VERLOREN~0.9", "NIVEAU ÉCHOUÉ~0.9", "NÍVEL FALHADO~0.9", "NIVEL FALLIDO~0.9", "LIVELLO FALLITO~0.9" };
    public string[] _sBestScore = { "NAJLEPŠIE SKÓRE~0.8", "BEST SCORE~0.8", "BESTE PUNKTZAHL~0.8", "MEILLEUR SCORE~0.8", "MELHOR PONTUAÇÃO~0.8", "MEJOR PUNTUACIÓN~0.8", "MIGLIOR PUNTEGGIO~0.8" };
    /// <summary>
    /// Four lines per entry; the German, French and Italian entries use 0.55, the other four 0.6.
    /// </summary>
    public string[] _sRules = {
        "Prejdi len cez farbu\nsvojej bodky.\nZbieraj hviezdy\na dostaň sa do cieľa.~0.6",
        "Pass only through\nyour dot's colour.\nCollect stars\nand reach the finish.~0.6",
        "Flieg nur durch die\nFarbe deines Punkts.\nSammle Sterne\nund erreiche das Ziel.~0.55",
        "Ne traverse que la\ncouleur de ton point.\nRamasse les étoiles\net atteins l'arrivée.~0.55",
        "Passa só pela\ncor do teu ponto.\nApanha estrelas\ne chega à meta.~0.6",
        "Pasa solo por el\ncolor de tu punto.\nRecoge estrellas\ny llega a la meta.~0.6",
        "Passa solo dal colore\ndel tuo punto.\nRaccogli le stelle\ne arriva al traguardo.~0.55" };
    /// <summary>
    /// The sizes range from 0.7 for Slovak and English down to 0.55 for French, Portuguese and
    /// Spanish.
    /// </summary>
    public string[] _sUnlockAllCharacters = { "ODOMKNI VŠETKY POSTAVY~0.7", "UNLOCK ALL CHARACTERS~0.7", "ALLE FIGUREN FREISCHALTEN~0.6", "DÉBLOQUER TOUS LES PERSONNAGES~0.55", "DESBLOQUEAR TODAS AS PERSONAGENS~0.55", "DESBLOQUEAR TODOS LOS PERSONAJES~0.55", "SBLOCCA TUTTI I PERSONAGGI~0.6" };
    public string[] _sAllAchievements = { "VŠETKY ÚSPECHY~0.7", "ALL ACHIEVEMENTS~0.7", "ALLE ERFOLGE~0.7", "TOUS LES SUCCÈS~0.7", "TODAS AS CONQUISTAS~0.6", "TODOS LOS LOGROS~0.7", "TUTTI GLI OBIETTIVI~0.7" };
    public string[] _sLevelLocked = { "Úroveň je zamknutá~0.7", "Level is locked~0.7", "Level ist gesperrt~0.7", "Niveau verrouillé~0.7", "Nível bloqueado~0.7", "Nivel bloqueado~0.7", "Livello bloccato~0.7" };
    /// <summary>
    /// The Portuguese entry is 0.6 while the others are 0.7, as also in _sAllAchievements.
    /// </summary>
    public string[] _sNoStars = { "Málo hviezd~0.7", "Not enough stars~0.7", "Nicht genug Sterne~0.7", "Pas assez d'étoiles~0.7", "Estrelas insuficientes~0.6", "Faltan estrellas~0.7", "Stelle insufficienti~0.7" };
}
