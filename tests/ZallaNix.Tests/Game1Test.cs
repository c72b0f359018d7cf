/*
 * Tests that run the real Game1 one frame at a time through the Partita helper, feeding it key
 * presses and reading its private fields by reflection. Each test builds its own game and disposes
 * it at the end. Most tests press P first to leave the menu and call Svuota to clear breakable
 * blocks and bonuses, so only fixed walls stay in fixed known cells. Positions grow in steps of
 * 17, one cell, so the 391-pixel window holds 23 cells and 374 is the last cell's corner.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using ZallaNix;
using Xunit;

namespace ZallaNix.Tests
{
    public class Game1Test
    {
        [Fact]
        public void AllAvvioMostraIlMenùInUnaFinestraDi391()
        {
            using var p = new Partita();
            var pp = p.Gioco.GraphicsDevice.PresentationParameters;
            // 391 is 23 cells of 17 pixels, and Omino2 starts in the bottom-right cell at 374.
            Assert.Equal((391, 391), (pp.BackBufferWidth, pp.BackBufferHeight));
            Assert.True(p.Menù.vivo);
            Assert.Equal("Menù", p.Menù.texture.Name);
            Assert.Equal("Muro", p.Lista("blocchi")[0].texture.Name);
            Assert.Equal(new Vector2(374, 374), p.Omino2.posizione);
        }

        [Fact]
        public void PGiocaDalMenùEtornaAlMenù()
        {
            using var p = new Partita();
            p.Premi(Keys.P);
            Assert.False(p.Menù.vivo);
            p.Premi(Keys.P);
            Assert.True(p.Menù.vivo);
        }

        [Fact]
        public void RNelMenùIniziaUnaNuovaPartita()
        {
            using var p = new Partita();
            // The old breakable blocks and bonuses are captured before R, so the asserts below can
            // tell them apart from the objects the new game creates.
            var vecchi = p.Lista("breakBlocks").Concat(p.Lista("Bonus1")).Concat(p.Lista("Bonus2")).ToList();
            p.Omino1.posizione = new Vector2(34, 34);
            p.Omino2.numero = 3;
            p.Omino2.velocità = 4;
            p.Premi(Keys.R);
            Assert.False(p.Menù.vivo);
            Assert.Equal(new Vector2(0, 0), p.Omino1.posizione);
            Assert.Equal(new Vector2(374, 374), p.Omino2.posizione);
            // After R, numero and velocità both go back to 1, even after being changed to 3 and 4
            // above.
            Assert.Equal((1, 1), (p.Omino2.numero, p.Omino2.velocità));
            Assert.All(p.Lista("blocchi"), o => Assert.Equal(Color.Purple, o.colore));
            Assert.All(vecchi, o => Assert.False(o.vivo));
            foreach (var nome in new[] { "breakBlocks", "Bonus1", "Bonus2" })
                Assert.Contains(p.Lista(nome), o => o.vivo && !vecchi.Contains(o));
            // Only the newly created breakable blocks are checked for orange, since the old ones
            // are dead and no longer matter.
            Assert.All(p.Lista("breakBlocks").Except(vecchi), o => Assert.Equal(Color.Orange, o.colore));
            p.Premi(Keys.P);
            p.Premi(Keys.R);
            // A second new game gives the fixed blocks yellow instead of purple, so their colour
            // changes from one game to the next.
            Assert.All(p.Lista("blocchi"), o => Assert.Equal(Color.Yellow, o.colore));
        }

        [Fact]
        public void GliOminiCamminanoDiUnaCellaSeÈLibera()
        {
            using var p = new Partita();
            p.Premi(Keys.P);
            p.Svuota();
            // One breakable block is put at (0,17), directly below Omino1's start, to test that it
            // blocks movement.
            p.Metti("breakBlocks", 0, 17);
            void Passo(Keys tasto, OggettoOmino omino, float x, float y)
            {
                p.Premi(tasto);
                Assert.Equal(new Vector2(x, y), omino.posizione);
            }
            Passo(Keys.S, p.Omino1, 0, 0);     // blocco rompibile
            Passo(Keys.W, p.Omino1, 0, 0);     // bordo
            Passo(Keys.A, p.Omino1, 0, 0);
            Passo(Keys.D, p.Omino1, 17, 0);
            // From (17,0), moving down would reach (17,17), a fixed wall, so Omino1 stays in
            // place.
            Passo(Keys.S, p.Omino1, 17, 0);    // muro fisso
            Passo(Keys.A, p.Omino1, 0, 0);
            // Omino2 starts at (374,374), so Right and Down push against the border and leave it
            // where it is.
            Passo(Keys.Right, p.Omino2, 374, 374);
            Passo(Keys.Down, p.Omino2, 374, 374);
            Passo(Keys.Left, p.Omino2, 357, 374);
            Passo(Keys.Up, p.Omino2, 357, 374);
            Passo(Keys.Right, p.Omino2, 374, 374);
            Passo(Keys.Up, p.Omino2, 374, 357);
        }

        [Fact]
        public void IBonusDannoUnNumeroInPiùEraddoppianoLaVelocitàFinoA8()
        {
            using var p = new Partita();
            p.Premi(Keys.P);
            p.Svuota();
            var bonus1 = p.Metti("Bonus1", 17, 0);
            p.Premi(Keys.D);
            Assert.Equal(2, p.Omino1.numero);
            Assert.False(bonus1.vivo);
            // Each Bonus2 doubles velocità, 1→2→4→8, and the last pickup leaves it at 8, so the
            // speed stops at 8. Each bonus also disappears once it is taken.
            foreach (var (tasto, x, velocità) in new[] { (Keys.A, 0, 2), (Keys.D, 17, 4), (Keys.A, 0, 8), (Keys.D, 17, 8) })
            {
                var bonus2 = p.Metti("Bonus2", x, 0);
                p.Premi(tasto);
                Assert.Equal(velocità, p.Omino1.velocità);
                Assert.False(bonus2.vivo);
            }
        }

        [Fact]
        public void ITagliPartonoDallOminoERomponoIlPrimoBlocco()
        {
            using var p = new Partita();
            p.Premi(Keys.P);
            p.Svuota();
            var taglio1 = p.Campo<Oggetto[]>("taglio1");
            var taglio2 = p.Campo<Oggetto[]>("taglio2");
            p.Omino1.posizione = new Vector2(34, 34);
            p.Omino1.velocità = 2;
            var blocco = p.Metti("breakBlocks", 102, 34);
            var bonus = p.Metti("Bonus1", 102, 34);
            p.Frame(Keys.E);
            // With velocità 2, the four cuts start 4.25 pixels from Omino1 on the right, left,
            // down and up sides. The next frame moves the first cut another 4.25, to 42.5.
            Assert.Equal(new[] { new Vector2(38.25f, 34), new Vector2(29.75f, 34), new Vector2(34, 38.25f), new Vector2(34, 29.75f) },
                taglio1.Select(t => t.posizione));
            Assert.All(taglio1, t => Assert.True(t.vivo));
            p.Frame();
            Assert.Equal(42.5f, taglio1[0].posizione.X);
            // The loop stops after at most 20 frames so that a cut which never stops cannot hang
            // the test.
            for (int frame = 0; frame < 20 && taglio1[0].vivo; frame++) p.Frame();
            Assert.False(taglio1[0].vivo);
            Assert.False(blocco.vivo);
            Assert.True(bonus.vivo); // il bonus sotto il blocco resta da prendere
            // The cut ends no further right than 85, the cell just before the block at 102.
            Assert.True(taglio1[0].posizione.X <= 85);

            p.Omino2.posizione = new Vector2(357, 374);
            p.Frame(Keys.NumPad0);
            Assert.True(taglio2[1].vivo);
            // Omino2 is still at velocità 1, so its left cut starts 2.125 pixels from it, half of
            // Omino1's offset at speed 2.
            Assert.Equal(new Vector2(354.875f, 374), taglio2[1].posizione);
            Assert.False(taglio2[3].vivo); // muro fisso sopra
        }

        [Fact]
        public void UnTaglioTogliUnNumeroEaZeroVinceLAltro()
        {
            using var p = new Partita();
            p.Premi(Keys.P);
            void Duello(Keys taglia, OggettoOmino colpito)
            {
                p.Svuota();
                p.Omino1.posizione = new Vector2(34, 34);
                p.Omino2.posizione = new Vector2(102, 34);
                int numero = colpito.numero;
                p.Premi(taglia);
                // The loop waits at most 40 frames for the hit, then the assert checks that numero
                // dropped by exactly one.
                for (int frame = 0; frame < 40 && colpito.numero == numero; frame++) p.Frame();
                Assert.Equal(numero - 1, colpito.numero);
            }
            // Starting from 2, the first hit leaves Omino2 at 1 and play goes on. The second hit
            // brings it to 0, which shows the menu with Omino1's victory image.
            p.Omino2.numero = 2;
            Duello(Keys.E, p.Omino2);
            Assert.False(p.Menù.vivo);
            Duello(Keys.E, p.Omino2);
            Assert.True(p.Menù.vivo);
            Assert.Equal("Vittoria1", p.Menù.texture.Name);
            p.Premi(Keys.R);
            // R starts a fresh game, so Omino1 is back at numero 1 and a single hit from Omino2
            // wins.
            Duello(Keys.NumPad0, p.Omino1);
            Assert.Equal("Vittoria2", p.Menù.texture.Name);
        }

        [Fact]
        public void OAccendeESpegneIColoriLampeggianti()
        {
            using var p = new Partita();
            p.Premi(Keys.O);
            Assert.True(p.Campo<Oggetto>("modalitàEpilessia").vivo);
            var colore = p.Omino1.colore;
            p.Frame();
            // With flashing colours on, one frame is enough to change Omino1's colour. With them
            // off, the colour stays the same.
            Assert.NotEqual(colore, p.Omino1.colore);
            p.Premi(Keys.O);
            Assert.False(p.Campo<Oggetto>("modalitàEpilessia").vivo);
            colore = p.Omino1.colore;
            p.Frame();
            Assert.Equal(colore, p.Omino1.colore);
        }

        [Fact]
        public void EscEsceSoloDalMenù()
        {
            using var p = new Partita();
            p.Premi(Keys.P);
            p.Premi(Keys.Escape);
            // Escape during play does not exit. It only exits once P has brought the menu back.
            Assert.False(p.Uscito);
            p.Premi(Keys.P);
            p.Premi(Keys.Escape);
            Assert.True(p.Uscito);
        }

        // regole della mappa, alla partenza e a ogni nuova partita
        [Fact]
        public void LaMappaLasciaLiberiGliAngoliENascondeIBonusSottoIBlocchi()
        {
            using var p = new Partita();
            var angoli = new[] { new Vector2(0, 0), new Vector2(17, 0), new Vector2(0, 17),
                new Vector2(374, 357), new Vector2(357, 374), new Vector2(374, 374) };
            // Four layouts are checked: the starting one, then three more, each made by R and
            // followed by P to return to the menu.
            for (int partita = 0; partita < 4; partita++)
            {
                var rompibili = p.Lista("breakBlocks").Where(o => o.vivo).ToList();
                Assert.Equal(121, p.Lista("blocchi").Count);
                // The six corner cells stay free of breakable blocks, so each omino can step out
                // of its starting cell.
                Assert.DoesNotContain(rompibili, o => angoli.Contains(o.posizione));
                // Every live bonus shares its cell with a live breakable block, so bonuses start
                // out hidden.
                Assert.All(p.Lista("Bonus1").Concat(p.Lista("Bonus2")).Where(b => b.vivo),
                    b => Assert.Contains(rompibili, o => o.posizione == b.posizione));
                p.Premi(Keys.R);
                p.Premi(Keys.P);
            }
        }
    }
}
