/*
 * Public fields hold the state of a drawable entity, with a count and a second position field. It
 * declares no behaviour.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ZallaNix
{
    public class OggettoOmino
    {
        public Texture2D texture = null;
        public Vector2 posizione = Vector2.Zero;
        public float direzione = 0;
        public Vector2 origine = Vector2.Zero;
        public Color colore = Color.White;
        public bool vivo = true;
        public int numero = 1;
        /// <summary>
        /// This is an int, unlike the float speed in Oggetto, so only whole-unit speeds can be
        /// stored.
        /// </summary>
        public int velocità = 1;
        public Vector2 posPrec = Vector2.Zero;
    }
}
