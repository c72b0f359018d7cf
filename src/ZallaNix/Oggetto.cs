/*
 * Public fields hold the whole state of a moving, drawable entity: texture, position, heading,
 * speed, draw origin, tint and alive flag. It has no methods.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ZallaNix
{
    public class Oggetto
    {
        public Texture2D texture = null;
        public Vector2 posizione = Vector2.Zero;
        public float direzione = 0;
        public float velocità = 0;
        public Vector2 origine = Vector2.Zero;
        public Color colore = Color.White;
        public bool vivo = true;
    }
}
