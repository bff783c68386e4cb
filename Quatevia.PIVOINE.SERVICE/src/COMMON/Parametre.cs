namespace Quatevia.PIVOINE.COMMON
{
    /// <summary>
    /// Nom    : Parametre
    /// Objet  : Numéros des statuts de l'établissement, sauvegardés dans le fichier .ini
    /// </summary>
    public static class Parametre
    {
        public const string STATUT_DGF = "1";
        public const string STATUT_OQN = "2";
    }
}
