using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using ZallaNix;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ZallaNix.Tests
{
    // guida il vero Game1 un frame alla volta, come lo fa girare Program, con il suo Content
    sealed class Partita : IDisposable
    {
        /// <summary>
        /// Static is needed because _mainThreadId and SetKeys are static members.
        /// </summary>
        const BindingFlags Nascosti = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
        public readonly Game1 Gioco;

        public Partita()
        {
            // MonoGame lavora sulla grafica solo dal thread che crede principale: è quello di questo test
            typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.Threading").GetField("_mainThreadId", Nascosti).SetValue(null, Environment.CurrentManagedThreadId);
            Gioco = new Game1();
            Gioco.IsFixedTimeStep = false; // un RunOneFrame è un solo Update
            Frame(); // Initialize e LoadContent
        }

        public void Frame(params Keys[] tasti)
        {
            // SetKeys is static, so the key state is shared by every game in the process. This is
            // why test parallelization is disabled. Passing no keys releases them all.
            typeof(Keyboard).GetMethod("SetKeys", Nascosti).Invoke(null, new object[] { new List<Keys>(tasti) });
            Gioco.RunOneFrame();
        }

        // Game1 agisce alla pressione: un frame col tasto giù, uno senza
        public void Premi(Keys tasto) { Frame(tasto); Frame(); }

        /// <summary>
        /// A wrong field name makes GetField return null, and GetValue then throws.
        /// </summary>
        public T Campo<T>(string nome) => (T)typeof(Game1).GetField(nome, Nascosti).GetValue(Gioco);
        public OggettoOmino Omino1 => Campo<OggettoOmino>("omino1");
        public OggettoOmino Omino2 => Campo<OggettoOmino>("omino2");
        public Oggetto Menù => Campo<Oggetto>("menù");
        public List<Oggetto> Lista(string nome) => Campo<List<Oggetto>>(nome);

        // toglie blocchi rompibili e bonus, così le celle dei test sono note
        public void Svuota()
        {
            foreach (var nome in new[] { "breakBlocks", "Bonus1", "Bonus2" })
                foreach (var o in Lista(nome)) o.vivo = false;
        }

        // rimette in gioco il primo oggetto della lista nella cella data
        public Oggetto Metti(string nome, float x, float y)
        {
            // Index 0 is always reused, so two calls with the same name move the same object.
            var o = Lista(nome)[0];
            o.posizione = new Vector2(x, y);
            o.vivo = true;
            return o;
        }

        // Exit() di Game1 arriva alla piattaforma, che chiude il ciclo del gioco
        public bool Uscito
        {
            get
            {
                var piattaforma = typeof(Game).GetField("Platform", Nascosti).GetValue(Gioco);
                // _isExiting is a counter: any value above zero means Exit was requested.
                return (int)piattaforma.GetType().GetField("_isExiting", Nascosti).GetValue(piattaforma) > 0;
            }
        }

        /// <summary>
        /// Disposing releases the graphics device, so each test keeps its Partita in a using.
        /// </summary>
        public void Dispose() => Gioco.Dispose();
    }
}
