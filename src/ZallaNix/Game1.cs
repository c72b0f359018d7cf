using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ZallaNix
{
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
 
        double y;
        /// <summary>
        /// Counts resets; its value mod 4 chooses the colour set in Reset.
        /// </summary>
        float played=0;
        OggettoOmino omino2 = new OggettoOmino();
        OggettoOmino omino1 = new OggettoOmino();
        Oggetto sfondo = new Oggetto();
        Oggetto bomba1 = new Oggetto();
        Oggetto bomba2 = new Oggetto();
        Random random = new Random();
        Oggetto[] taglio1 = new Oggetto[4];
        Oggetto[] taglio2 = new Oggetto[4];
    
        List<Oggetto> blocchi = new List<Oggetto>();
        List<Oggetto> breakBlocks = new List<Oggetto>();

        KeyboardState keyboardstate = new KeyboardState();
        KeyboardState keyboardstatePrec = new KeyboardState();
        List<Oggetto> Bonus1 = new List<Oggetto>();
        List<Oggetto> Bonus2 = new List<Oggetto>();
        
        /// <summary>
        /// Only vivo is read on this object; it acts as the on/off flag for the colour mode and is
        /// never drawn.
        /// </summary>
        Oggetto modalitàEpilessia=new Oggetto();
        Oggetto menù=new Oggetto();

       
        public Game1()
        {
            // prepara l'ambiente che si chiama grafici
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }
        protected override void Initialize() //costruttore
        {
            // la grandezza di gioco è di 391 x 391 pixel
            graphics.PreferredBackBufferWidth = 391;
            // 391 = 23 cells of 17 px. The grid, the movement limits and the spawn point 374 = 22
            // * 17 all depend on it.
            graphics.PreferredBackBufferHeight = 391;
            // il gioco gira in una finestra
            graphics.IsFullScreen = false;
            // fai partire il tutto
           
            graphics.ApplyChanges();
            base.Initialize();
        }
        protected override void LoadContent()
        {
            //ambiente grafico in cui lavora NON TOCCARE PER OGNI GIOCO NO!
            spriteBatch = new SpriteBatch(GraphicsDevice);
            //definisco ogni immagine in ordine ragionando così: CARICO immagine nella propietà texture dell'oggetto, METTO propietà posiziona e se la propietà è un campo metto ('strutture'), e metto ordine immagine sotto sopra, se l'oggetto è DESTINATAMENTE MORTALE metto in propietà vivo di default 'false', ottimizza risorse!  
            menù.texture = Content.Load<Texture2D>("Menù");
            menù.posizione = new Vector2(0, 0);

            sfondo.texture = Content.Load<Texture2D>("Sfondo");
            sfondo.posizione = new Vector2(0, 0);
            sfondo.colore = Color.Black;

            omino1.texture = Content.Load<Texture2D>("Omino");
            omino1.posizione = new Vector2(0, 0);
            omino1.origine = new Vector2(0, 0);
            omino1.colore = Color.Green;
            omino1.posPrec = new Vector2(0, 0);
            

            omino2.texture = Content.Load<Texture2D>("Omino");
            // 374 = 22 * 17, the top-left corner of the last cell. Reset uses the same spawn.
            omino2.posizione = new Vector2(374, 374);
            omino2.origine = new Vector2(0, 0);
            omino2.posPrec = new Vector2(0, 0);
            omino2.colore = Color.Red;

           

            for (int x = 0; x < 4; x++) //ciclo per l'assegnamento di una stessa immagine a 4 oggetti singoli
            {
                taglio1[x] = new Oggetto(); //visto che sono soggetti derivati da oggetto devo ogigettarli l'uno(1^ riga di codice ciclo) e poi devo associarli le cose così.
                taglio1[x].texture = Content.Load<Texture2D>("taglio"); //texture simile (carica solo l'immagine)
                taglio1[x].colore = Color.Green;
                taglio1[x].vivo = false;
            }
            // These origins pair with the rotations below. Turning the image about these corners
            // brings it back onto the drawn position, so with a 17 x 17 image each cut covers the
            // same cell whatever its direction. In Update, index 0 flies right, 1 left, 2 down and
            // 3 up.
            taglio1[0].origine = new Vector2(17, 17);
            taglio1[2].origine = new Vector2(17, 0);
            taglio1[3].origine = new Vector2(00, 17);
            taglio1[0].direzione = MathHelper.ToRadians(180f);
            taglio1[1].direzione = MathHelper.ToRadians(00f);
            taglio1[2].direzione = MathHelper.ToRadians(270f);
            taglio1[3].direzione = MathHelper.ToRadians(90f);

            for (int x = 0; x < 4; x++) //ciclo per l'assegnamento di una stessa immagine a 4 oggetti singoli
            {
                taglio2[x] = new Oggetto(); //visto che sono soggetti derivati da oggetto devo ogigettarli l'uno(1^ riga di codice ciclo) e poi devo associarli le cose così.
                taglio2[x].texture = Content.Load<Texture2D>("taglio"); //texture simile (carica solo l'immagine)
                taglio2[x].colore = Color.Red;
                taglio2[x].vivo = false;
                 
 
            }
            // Same origins and rotations as taglio1; Update relies on the same index-to-direction
            // order for both arrays.
            taglio2[0].origine = new Vector2(17, 17); //setta le alte due posizioni di traverso
            taglio2[2].origine = new Vector2(17, 0);
            taglio2[3].origine = new Vector2(00, 17);
            taglio2[0].direzione = MathHelper.ToRadians(180f);
            taglio2[1].direzione = MathHelper.ToRadians(00f);
            taglio2[2].direzione = MathHelper.ToRadians(270f);
            taglio2[3].direzione = MathHelper.ToRadians(90f);


            // The board is 23 x 23 cells of 17 px, and 23 * 17 = 391, the back-buffer size. Fixed
            // walls sit where both indices are odd, 11 * 11 = 121 of them.
            for (int x = 0; x < 23; x++) //ciclo per l'assegnamento di nuoovi oggetti da x posizioni diverse
            {
                for (int i = 0; i < 23; i++)
                {
                    if (x % 2 != 0 && i % 2 != 0) //i blocchi muro fissi stanno dove riga e colonna sono entrambe dispari
                    {
                        //queste righe fissano le coordinate del muro fisso, la posizione è 17 volte l'indice
                        blocchi.Add(new Oggetto()); // mi devo allocare un nuovo spazio chiamato blocchi, basta!
                        blocchi[blocchi.Count - 1].texture = Content.Load<Texture2D>("Muro");
                        blocchi[blocchi.Count - 1].posizione = new Vector2(17 * x, 17 * i);
                        blocchi[blocchi.Count - 1].origine = new Vector2(0, 0);
                        blocchi[blocchi.Count - 1].colore = Color.DarkViolet;
                    }

                    else   // .. altrimenti mettilo lì
                    {
                        y =  random.NextDouble();
                        // Initial odds: a breakable block on about half of the free cells. Bonus1
                        // when 0.50 ≤ y ≤ 0.60 and Bonus2 when y ≥ 0.90, each about one block in
                        // five.
                        if(y>=0.50) //questo comando (forse il più importante) permette un comportamento antropologico a questi blocchi ti fa una probabilità del 50% mediante la lettura dell'istruzione random nel 50

                        {
                            // The two 2 x 2 corner patches skipped here hold the spawn cells:
                            // (0,0) for omino1 and (374,374) = 22 * 17 for omino2. This keeps
                            // breakable blocks off the starting cells and their neighbours.
                            if (x == 00 && i == 00 || x == 01 && i == 00 || x == 00 && i == 01 || x == 01 && i == 01 || x== 21 && i== 21 || x== 22 && i== 21 || x== 21 &&  i== 22 || x== 22 && i== 22)
                            {continue;} 
                            
                            
                            breakBlocks.Add(new Oggetto());
                            breakBlocks[breakBlocks.Count - 1].texture = Content.Load<Texture2D>("Muro");
                            breakBlocks[breakBlocks.Count - 1].posizione = new Vector2(17 * x, 17 * i);
                            breakBlocks[breakBlocks.Count - 1].origine = new Vector2(0, 0);
                            breakBlocks[breakBlocks.Count - 1].colore = Color.LightYellow;
                            breakBlocks[breakBlocks.Count - 1].vivo = true;

                            // Bonuses sit on the same cell as the breakable block, so they stay
                            // covered and out of reach until a cut destroys the block. The same y
                            // is used for the block and both bonus tests, so these thresholds
                            // split a single draw.
                            if (y <= 0.60f){
                                Bonus1.Add(new Oggetto());
                                Bonus1[Bonus1.Count - 1].texture = Content.Load<Texture2D>("Bonus1"); //all'interno di bonus1 vado ad inserire l'ultimo oggetto della lista bonus1 per il texture ed inizializzarlo
                                Bonus1[Bonus1.Count - 1].posizione = new Vector2(17 * x, 17 * i); //stesso enunciato ma con le coordinate
                                Bonus1[Bonus1.Count - 1].origine = new Vector2(0, 0);
                                Bonus1[Bonus1.Count - 1].vivo = true; //quando mi ritroverò la Bonus1 una scritta...
                            }
                            
                            if (y >= 0.90f){
                                Bonus2.Add(new Oggetto());
                                Bonus2[Bonus2.Count - 1].texture = Content.Load<Texture2D>("Bonus2"); //all'interno di bonus2 vado ad inserire l'ultimo oggetto della lista bonus2 per il texture ed inizializzarlo
                                Bonus2[Bonus2.Count - 1].posizione = new Vector2(17 * x, 17 * i); //stesso enunciato ma con le coordinate
                                Bonus2[Bonus2.Count - 1].origine = new Vector2(0, 0);
                                Bonus2[Bonus2.Count - 1].vivo = true; //quando mi ritroverò la Bonus2 una scritta...
                               
                            }
                        }
                    }
                    
                    
                    
                }
            }
           
            modalitàEpilessia.vivo = false; //fine costruzione blocchi!
        }

        protected override void UnloadContent()
        {
        }

        void Reset() //fai reset di tutto

        {//fa una specie di prologo al tasto reset (R)!
            // played is bumped first, so the first reset uses played = 1. Its remainder mod 4
            // picks both the fixed-wall colour below and the breakable-block colour in the grid
            // loop.
            played++;
            modalitàEpilessia.vivo = false;
            

            //setta le scaltre presso che a zero torna a PLAY e dai la funzione necessarie
            menù.texture = Content.Load<Texture2D>("Menù");
            menù.vivo = false;
            for (int x= 0; x < 4; x++)
            {
                taglio1[x].vivo = false;
                taglio2[x].vivo = false;
            }
            omino1.posizione = new Vector2(0, 0);
            omino1.vivo = true;
            omino2.posizione = new Vector2(374, 374);
            omino2.vivo = true;
            
            omino1.numero = 1;
            omino1.velocità = 1;
            omino2.numero = 1;
            omino2.velocità = 1;


            // Old blocks and bonuses are only hidden, not removed. The grid loop below appends a
            // new batch, so these lists grow with every reset. Fixed walls in blocchi are never
            // rebuilt, only recoloured.
            foreach (Oggetto o in breakBlocks) //ripristino degli oggetti dentro alla lista break blocks per tornare a zero sempre TUTTI 
            {
                o.vivo = false;
            }
            foreach (Oggetto o in Bonus1)
            {
                o.vivo = false;
            }
            foreach (Oggetto o in Bonus2)
            {
                o.vivo = false;
            }

            // The cast binds before the remainder. played holds whole numbers, so this cycles 1,
            // 2, 3, 0 over successive resets. Walls and blocks get different colours for the same
            // remainder, e.g. 1 gives purple walls and orange blocks.
            switch((int)played%4)
            {
                case 0:
                    foreach (Oggetto o in blocchi){o.colore = Color.Azure;} break;
                case 1:
                    foreach (Oggetto o in blocchi){o.colore = Color.Purple;}  break;
                case 2:
                    foreach (Oggetto o in blocchi){o.colore = Color.Yellow;} break;
                case 3:
                    foreach (Oggetto o in blocchi){o.colore = Color.Orange;} break;
            }
            

            

             for (int x = 0; x < 23; x++)
            {
                for (int i = 0; i < 23; i++)
                {
                    y = random.NextDouble();

                    if (x % 2 != 0 && i % 2 != 0) 
                    {
                        continue;
                    }

                    else
                    {
                        
                          // Reset uses different odds from LoadContent. A breakable block appears
                          // on about 40% of free cells (y ≥ 0.60). Bonus1 needs y ≤ 0.64 and
                          // Bonus2 needs y ≥ 0.96, each about one block in ten.
                          if (y >= 0.60)
                        {
                            
                            // Same spawn exclusion as in LoadContent; keep both lists in step.
                            if (x == 00 && i == 00 || x == 01 && i == 00 || x == 00 && i == 01 || x == 01 && i == 01 || x== 21 && i== 21 || x== 22 && i== 21 || x== 21 &&  i== 22 || x== 22 && i== 22)
                            {continue;} 
                            
                            
                            if(played%4==0)
                            {
                            breakBlocks.Add(new Oggetto()); //stesso identico codice unica cosa cambia il colore
                            breakBlocks[breakBlocks.Count - 1].texture = Content.Load<Texture2D>("Muro");
                            breakBlocks[breakBlocks.Count - 1].posizione = new Vector2(17 * x, 17 * i);
                            breakBlocks[breakBlocks.Count - 1].origine = new Vector2(0, 0);
                            breakBlocks[breakBlocks.Count - 1].colore = Color.Yellow;
                            breakBlocks[breakBlocks.Count - 1].vivo = true;

                            if (y <= 0.64f ) {
                                Bonus1.Add(new Oggetto());
                                Bonus1[Bonus1.Count - 1].texture = Content.Load<Texture2D>("Bonus1");
                                Bonus1[Bonus1.Count - 1].posizione = new Vector2(17 * x, 17 * i);
                                Bonus1[Bonus1.Count - 1].origine = new Vector2(0, 0);
                                Bonus1[Bonus1.Count - 1].vivo = true;
                            }
                            
                            if (y>= 0.96f){
                                Bonus2.Add(new Oggetto());
                                Bonus2[Bonus2.Count - 1].texture = Content.Load<Texture2D>("Bonus2");
                                Bonus2[Bonus2.Count - 1].posizione = new Vector2(17 * x, 17 * i);
                                Bonus2[Bonus2.Count - 1].origine = new Vector2(0, 0);
                                Bonus2[Bonus2.Count - 1].vivo = true;
                            }

                            }
                            else if(played%4==1)
                            {
                                breakBlocks.Add(new Oggetto()); //ogni volta che faccio reset cambia il colore dei blocchi
                                breakBlocks[breakBlocks.Count - 1].texture = Content.Load<Texture2D>("Muro");
                                breakBlocks[breakBlocks.Count - 1].posizione = new Vector2(17 * x, 17 * i);
                                breakBlocks[breakBlocks.Count - 1].origine = new Vector2(0, 0);
                                breakBlocks[breakBlocks.Count - 1].colore = Color.Orange;
                                breakBlocks[breakBlocks.Count - 1].vivo = true;

                                if (y <= 0.64f ) {
                                Bonus1.Add(new Oggetto());
                                Bonus1[Bonus1.Count - 1].texture = Content.Load<Texture2D>("Bonus1");
                                Bonus1[Bonus1.Count - 1].posizione = new Vector2(17 * x, 17 * i);
                                Bonus1[Bonus1.Count - 1].origine = new Vector2(0, 0);
                                Bonus1[Bonus1.Count - 1].vivo = true;
                                }
                            
                                if (y>= 0.96f){
                                Bonus2.Add(new Oggetto());
                                Bonus2[Bonus2.Count - 1].texture = Content.Load<Texture2D>("Bonus2");
                                Bonus2[Bonus2.Count - 1].posizione = new Vector2(17 * x, 17 * i);
                                Bonus2[Bonus2.Count - 1].origine = new Vector2(0, 0);
                                Bonus2[Bonus2.Count - 1].vivo = true;
                                }
                            }
                            else if(played%4==2)
                            {
                            breakBlocks.Add(new Oggetto());
                            breakBlocks[breakBlocks.Count - 1].texture = Content.Load<Texture2D>("Muro");
                            breakBlocks[breakBlocks.Count - 1].posizione = new Vector2(17 * x, 17 * i);
                            breakBlocks[breakBlocks.Count - 1].origine = new Vector2(0, 0);
                            breakBlocks[breakBlocks.Count - 1].colore = Color.Azure;
                            breakBlocks[breakBlocks.Count - 1].vivo = true;

                                if (y <= 0.64f ) {
                                Bonus1.Add(new Oggetto());
                                Bonus1[Bonus1.Count - 1].texture = Content.Load<Texture2D>("Bonus1");
                                Bonus1[Bonus1.Count - 1].posizione = new Vector2(17 * x, 17 * i);
                                Bonus1[Bonus1.Count - 1].origine = new Vector2(0, 0);
                                Bonus1[Bonus1.Count - 1].vivo = true;
                                }
                            
                                if (y>= 0.96f){
                                Bonus2.Add(new Oggetto());
                                Bonus2[Bonus2.Count - 1].texture = Content.Load<Texture2D>("Bonus2");
                                Bonus2[Bonus2.Count - 1].posizione = new Vector2(17 * x, 17 * i);
                                Bonus2[Bonus2.Count - 1].origine = new Vector2(0, 0);
                                Bonus2[Bonus2.Count - 1].vivo = true;
                                }
                            }
                            else{
                            breakBlocks.Add(new Oggetto());
                            breakBlocks[breakBlocks.Count - 1].texture = Content.Load<Texture2D>("Muro");
                            breakBlocks[breakBlocks.Count - 1].posizione = new Vector2(17 * x, 17 * i);
                            breakBlocks[breakBlocks.Count - 1].origine = new Vector2(0, 0);
                            breakBlocks[breakBlocks.Count - 1].colore = Color.Purple;
                            breakBlocks[breakBlocks.Count - 1].vivo = true;

                                if (y <= 0.64f ) {
                                Bonus1.Add(new Oggetto());
                                Bonus1[Bonus1.Count - 1].texture = Content.Load<Texture2D>("Bonus1");
                                Bonus1[Bonus1.Count - 1].posizione = new Vector2(17 * x, 17 * i);
                                Bonus1[Bonus1.Count - 1].origine = new Vector2(0, 0);
                                Bonus1[Bonus1.Count - 1].vivo = true;
                                }
                            
                                if (y>= 0.96f){
                                Bonus2.Add(new Oggetto());
                                Bonus2[Bonus2.Count - 1].texture = Content.Load<Texture2D>("Bonus2");
                                Bonus2[Bonus2.Count - 1].posizione = new Vector2(17 * x, 17 * i);
                                Bonus2[Bonus2.Count - 1].origine = new Vector2(0, 0);
                                Bonus2[Bonus2.Count - 1].vivo = true;}
                            }
                        }
                    }
                }
             }
        }
 
        /// <summary>
        /// The destination rectangle is the texture's own size at the position truncated to whole
        /// pixels, so cuts moving in 2.125 px steps land on whole pixels. With the default Begin,
        /// layer depth is ignored, so draw order alone decides what sits on top.
        /// </summary>
        void DrawObject(Oggetto todraw) //todraw andrà a SOSTITUIRE l'oggetto che andrà ad essere mandato al comando void DrawObject
        {//a questo punto il metodo DrawObject chiama todraw ed il metodo Oggetto della lista chiamanda 'todraw' altrimenti non lo trova
//il rettangolo prende la posizione dell'oggetto e la larghezza e l'altezza della texture
            Rectangle rettangolo = new Rectangle((int)todraw.posizione.X, (int)todraw.posizione.Y, todraw.texture.Width, todraw.texture.Height); 
           //quello d Graphein non toccare è importantde perchè serve per gestire l'immagine 
            spriteBatch.Draw(todraw.texture, rettangolo, null, todraw.colore, todraw.direzione,
              todraw.origine, SpriteEffects.None, 01.0f);
        }


        void DrawObject(OggettoOmino todraw) //crea un altro void TUTTO per OMINO
        {
            Rectangle rettangolo = new Rectangle((int)todraw.posizione.X, (int)todraw.posizione.Y, todraw.texture.Width, todraw.texture.Height);
            spriteBatch.Draw(todraw.texture, rettangolo, null, todraw.colore, todraw.direzione,
              todraw.origine, SpriteEffects.None, 01.0f);
        }
        /// <summary>
        /// Movement check for a player stepping into a cell. It returns false on a fixed wall or a
        /// live breakable block. A live bonus in the cell is consumed and the step allowed. Only
        /// the first match is taken per step, Bonus1 before Bonus2. Because breakable blocks are
        /// tested first, a bonus hidden under a live block cannot be collected until a cut clears
        /// the block.
        /// </summary>
        bool isEmpty(Vector2 position, OggettoOmino omino, bool overload) //è la funzione che mi fa controllare se ci sono ostacoli e percio fermare il movimento.. poi se c'è un bonus fa aumentare il num piu 1 
        {
             foreach (Oggetto o in blocchi) //mi cicla per tutti i blocchi setta andando a vedere se ci sono distanze minori di 17 
             {

                 // Player positions are multiples of 17, so < 17 matches only the very same cell.
                 // A neighbour is exactly 17 away and does not count.
                 if (Vector2.Distance(o.posizione, position) < 17) //riarda se toccano lo spazio desiderato con un opportuno calcolo di return se ci riescono o no
                 {                    
                     return false; //(dà risposta '0' di non poter andare);
                 }
             }

             foreach (Oggetto bB in breakBlocks) //fa lo stesso di prima ma per identificare le coordinate dei breakblocks (dove per vivo mi basta che venga vivo)
             {
                 if (Vector2.Distance(bB.posizione,position)<17 && bB.vivo)
                 {
                     return false;//(sia false)
                 }
             }

             foreach(Oggetto b1 in Bonus1) //fa lo stesso con i bonus ma dando ovviamente del numero '1' 
             { 
                 if (Vector2.Distance(b1.posizione, position) < 17 && b1.vivo)
                 {
                     omino.numero++; //ecco il comando che fa aumentare di uno il numero utile a identificare i bonus
                     b1.vivo = false;
                     return true;
                 }
             }

             foreach (Oggetto b2 in Bonus2) //fa lo stesso per il bonus2 ma fa aumentare ovviamente la velocità
                 
             {
                 
                 if (Vector2.Distance(b2.posizione, position) < 17 && b2.vivo)
                 {
                     // Doubling stops once speed is above 4: 1 → 2 → 4 → 8. A further Bonus2 is
                     // still consumed, with no effect. At 8 a cut moves 2.125 * 8 = 17 px, one
                     // cell per frame.
                     if (omino.velocità <= 4) //raddoppia solo fino a 4 
                     {
                         omino.velocità = omino.velocità*2; }// comando che fa raddoppiare la velocità
                     b2.vivo = false; 
                     return true;

                 }
            

             }

            return true; //lo spazio è libero


        }
        /// <summary>
        /// Step check for a cut aimed at cattivo. A fixed wall stops it. A live breakable block is
        /// destroyed and stops it. Live bonuses near the next position are destroyed but the cut
        /// keeps going. Touching cattivo takes one from its numero and stops the cut. Cut positions
        /// move in 2.125 px steps, so here &lt; 17 also matches partial overlaps, and a cut stops
        /// as soon as its next step would overlap.
        /// </summary>
        bool isEmpty(Vector2 position, OggettoOmino cattivo) //controlla il percorso del taglio e colpisce l'avversario
        {
            foreach (Oggetto o in blocchi) //mi cicla per tutti i blocchi setta andando a vedere se ci sono distanze minori di 17 

            {
                if (Vector2.Distance(o.posizione, position) < 17) //riarda se toccano lo spazio desiderato con un opportuno calcolo di return se ci riescono o no
                {
                    
                    return false; //(dà risposta '0' di non poter andare);
                }
            }

            foreach (Oggetto bB in breakBlocks)
            {
                if (Vector2.Distance(bB.posizione, position) < 17 && bB.vivo)
                {
                   
                    // Blocks are tested before bonuses, so a bonus under this block survives the
                    // cut that breaks it. A later cut through the emptied cell can still destroy
                    // it.
                    bB.vivo = false;
                    return false;

                }
            }

            foreach (Oggetto b1 in Bonus1)
            {
                if (Vector2.Distance(b1.posizione, position) < 17 && b1.vivo)
                {

                    b1.vivo = false;
                    
                }
            }

            foreach (Oggetto b2 in Bonus2)
            {
                if (Vector2.Distance(b2.posizione, position) < 17 && b2.vivo)
                {

                    b2.vivo = false;
                    

                }
            }

            if (Vector2.Distance(cattivo.posizione, position) < 17
                ){
                    cattivo.numero--;
                    // Returning false also ends the cut, so one cut takes at most one point. A
                    // player's own cuts are never tested against that player.
                    return false;
            }
            return true;
        }
        protected override void Update(GameTime gameTime) //protette mi fa l'eredità dal padre alla figlia chiamata Update 
        {
            keyboardstate = Keyboard.GetState(); //per usare dei comandi utilizzo la sezione tastiera per farli eseguire ad un qualsiasi tasto sulla tastiera.

            // While this mode is on, every colour, alpha included, is re-rolled each frame.
            // Random.Next excludes its upper bound, so each channel is 0..255. Reset turns the
            // mode off but recolours only the fixed walls.
            if (modalitàEpilessia.vivo) //Ora iniziano i comandi integrati SOPRA nel temo gioco!
            {
            
                sfondo.colore = Color.FromNonPremultiplied(random.Next(0, 256), random.Next(0, 256), random.Next(0, 256), random.Next(0, 256)); //questo codice è in ogni comando del codice modalità epilessia e fa cambiare i colori all'oggetto in questione
                omino1.colore = Color.FromNonPremultiplied(random.Next(0, 256), random.Next(0, 256), random.Next(0, 256), random.Next(0, 256));
                omino2.colore = Color.FromNonPremultiplied(random.Next(0, 256), random.Next(0, 256), random.Next(0, 256), random.Next(0, 256));
                foreach (Oggetto x in blocchi) x.colore = Color.FromNonPremultiplied(random.Next(0, 256), random.Next(0, 256), random.Next(0, 256), random.Next(0, 256));
                foreach (Oggetto x in breakBlocks) x.colore = Color.FromNonPremultiplied(random.Next(0, 256), random.Next(0, 256), random.Next(0, 256), random.Next(0, 256));
                for (int x = 0; x < 4; x++)
                    {
                    taglio1[x].colore = Color.FromNonPremultiplied(random.Next(0, 256), random.Next(0, 256), random.Next(0, 256), random.Next(0, 256));
                    taglio2[x].colore = Color.FromNonPremultiplied(random.Next(0, 256), random.Next(0, 256), random.Next(0, 256), random.Next(0, 256));
                    }
                foreach (Oggetto x in Bonus1) x.colore = Color.FromNonPremultiplied(random.Next(0, 256), random.Next(0, 256), random.Next(0, 256), random.Next(0, 256));
                foreach (Oggetto x in Bonus2) x.colore = Color.FromNonPremultiplied(random.Next(0, 256), random.Next(0, 256), random.Next(0, 256), random.Next(0, 256));
            }

            // O flips the mode on both the menu and the play screen. The new value takes effect
            // from the next frame's colour block.
            if (keyboardstate.IsKeyDown(Keys.O) && (keyboardstatePrec.IsKeyUp(Keys.O))) { if (modalitàEpilessia.vivo) modalitàEpilessia.vivo = false; else modalitàEpilessia.vivo = true; }
            

            // While the menu shows, movement, cuts and the point checks are frozen; only P, Escape
            // and R are read.
            if (menù.vivo)
            {
                if (keyboardstate.IsKeyDown(Keys.P) && (keyboardstatePrec.IsKeyUp(Keys.P))) menù.vivo = false; //comando PLAY che toglie il menù continua il gioco!normale, fa inabilitare il codice e fa premere P tino che viene di nuovo premuto
                if (keyboardstate.IsKeyDown(Keys.Escape) && (keyboardstatePrec.IsKeyUp(Keys.Escape))) Exit(); //comando Escape! che è abbastanza inutile!!
                // Reset also hides the menu, so R starts a new round straight away.
                if (keyboardstate.IsKeyDown(Keys.R) && (keyboardstatePrec.IsKeyUp(Keys.R))) Reset(); //comando RESET! che riporta le cose a zero, ogni ogni è uguale!
                
            }
            else
            {
                // P during play brings the menu back as a pause screen.
                if (keyboardstate.IsKeyDown(Keys.P) && (keyboardstatePrec.IsKeyUp(Keys.P)))
                {
                    menù.vivo = true; omino1.vivo = true; omino2.vivo = true;
                }

                // One key press moves one 17 px cell. X >= 17 keeps the target on the board. On
                // the other side, 357 + 17 = 374 is the last cell.
                if (keyboardstate.IsKeyDown(Keys.A) && (keyboardstatePrec.IsKeyUp(Keys.A)) && omino1.posizione.X >= 17 ) //tutte le A alla prima guardano se il tasto dell'alfabeto è giusto confontrandolo con quello premuto, secondo fanno muovere l'omino ma in spazi di 17 e guarda nuovamente utilizzando isEmpty se lo spazio è vuoto attrimenti resta fermo
                {
                    
                    if (isEmpty(new Vector2(omino1.posizione.X - 17, omino1.posizione.Y), omino1, true))
                    {
                        omino1.posizione.X = omino1.posizione.X - 17;
                    }
                }

                if (keyboardstate.IsKeyDown(Keys.D) && (keyboardstatePrec.IsKeyUp(Keys.D)) && omino1.posizione.X <= 357)
                {

                    if (isEmpty(new Vector2(omino1.posizione.X + 17, omino1.posizione.Y), omino1, true))
                    {
                        omino1.posizione.X = omino1.posizione.X + 17;
                    }
                }

                if (keyboardstate.IsKeyDown(Keys.W) && (keyboardstatePrec.IsKeyUp(Keys.W)) && omino1.posizione.Y >= 17)
                {
                    if (isEmpty(new Vector2(omino1.posizione.X, omino1.posizione.Y - 17), omino1, true))
                    {
                        omino1.posizione.Y = omino1.posizione.Y - 17;
                    }
                }

                if (keyboardstate.IsKeyDown(Keys.S) && (keyboardstatePrec.IsKeyUp(Keys.S)) && omino1.posizione.Y <= 357)
                {
                    if (isEmpty(new Vector2(omino1.posizione.X, omino1.posizione.Y + 17), omino1, true))
                    {
                        omino1.posizione.Y = omino1.posizione.Y + 17;
                    }
                }

                if (keyboardstate.IsKeyDown(Keys.Left) && (keyboardstatePrec.IsKeyUp(Keys.Left)) && omino2.posizione.X >= 17)
                {
                    if (isEmpty(new Vector2(omino2.posizione.X - 17, omino2.posizione.Y), omino2, true))
                    {
                        omino2.posizione.X = omino2.posizione.X - 17;
                    }
                }

                if (keyboardstate.IsKeyDown(Keys.Right) && (keyboardstatePrec.IsKeyUp(Keys.Right)) && omino2.posizione.X <= 357)
                {
                    if (isEmpty(new Vector2(omino2.posizione.X + 17, omino2.posizione.Y), omino2, true))
                    {
                        omino2.posizione.X = omino2.posizione.X + 17;
                    }
                }

                if (keyboardstate.IsKeyDown(Keys.Up) && (keyboardstatePrec.IsKeyUp(Keys.Up)) && omino2.posizione.Y >= 17)
                {
                    if (isEmpty(new Vector2(omino2.posizione.X, omino2.posizione.Y - 17), omino2, true))
                    {
                        omino2.posizione.Y = omino2.posizione.Y - 17;
                    }
                }

                if (keyboardstate.IsKeyDown(Keys.Down) && (keyboardstatePrec.IsKeyUp(Keys.Down)) && omino2.posizione.Y <= 357)
                {
                    if (isEmpty(new Vector2(omino2.posizione.X, omino2.posizione.Y + 17), omino2, true))
                    {
                        omino2.posizione.Y = omino2.posizione.Y + 17;
                    }
                }
                // E launches all four of omino1's cuts together. The same edge test is repeated
                // for each direction, and a cut already in flight is not restarted.
                if (keyboardstate.IsKeyDown(Keys.E) && (keyboardstatePrec.IsKeyUp(Keys.E)))
                {
                    if (!taglio1[0].vivo)
                    {
                        taglio1[0].posizione.X = omino1.posizione.X;
                        taglio1[0].posizione.Y = omino1.posizione.Y;
                        taglio1[0].vivo = true;
                    }
                }
                if (taglio1[0].vivo)
                {
                    // isEmpty is evaluated before the bound, so its side effects (broken block,
                    // lost point) still happen on the frame the bound ends the cut. Cut 0 flies
                    // right. 2.125 = 17 / 8, so at speed 1 it needs 8 frames to cross one cell,
                    // and X < 374 keeps it inside the last column.
                    if (isEmpty(new Vector2(taglio1[0].posizione.X + 2.125f * omino1.velocità, taglio1[0].posizione.Y), omino2) && taglio1[0].posizione.X < 374)
                    {
                        taglio1[0].posizione.X = taglio1[0].posizione.X + 2.125f * omino1.velocità; //fa andare avanti il taglio1 oppure no 
                    }

                    else
                    {
                        taglio1[0].vivo = false;
                    }
                }



                if (keyboardstate.IsKeyDown(Keys.E) && (keyboardstatePrec.IsKeyUp(Keys.E)))
                {
                    if (!taglio1[1].vivo)
                    {
                        taglio1[1].posizione.X = omino1.posizione.X;
                        taglio1[1].posizione.Y = omino1.posizione.Y;
                        taglio1[1].vivo = true;
                    }
                }
                if (taglio1[1].vivo)
                {
                    // X > 0 ends a left-flying cut at the first column.
                    if (isEmpty(new Vector2(taglio1[1].posizione.X - 2.125f * omino1.velocità, taglio1[1].posizione.Y), omino2) && taglio1[1].posizione.X > 0)
                    {
                        taglio1[1].posizione.X = taglio1[1].posizione.X - 2.125f * omino1.velocità;
                    }
                    else
                    {
                        taglio1[1].vivo = false;
                    }
                }



                if (keyboardstate.IsKeyDown(Keys.E) && (keyboardstatePrec.IsKeyUp(Keys.E)))
                {
                    if (!taglio1[2].vivo)
                    {
                        taglio1[2].posizione.X = omino1.posizione.X;
                        taglio1[2].posizione.Y = omino1.posizione.Y;
                        taglio1[2].vivo = true;
                    }
                }
                if (taglio1[2].vivo)
                {
                    if (isEmpty(new Vector2(taglio1[2].posizione.X, taglio1[2].posizione.Y + 2.125f * omino1.velocità), omino2) && taglio1[2].posizione.Y < 374)
                    {
                        taglio1[2].posizione.Y = taglio1[2].posizione.Y + 2.125f * omino1.velocità;
                    }
                    else
                    {
                        taglio1[2].vivo = false;
                    }
                }


                if (keyboardstate.IsKeyDown(Keys.E) && (keyboardstatePrec.IsKeyUp(Keys.E)))
                {
                    if (!taglio1[3].vivo)
                    {
                        taglio1[3].posizione.X = omino1.posizione.X;
                        taglio1[3].posizione.Y = omino1.posizione.Y;
                        taglio1[3].vivo = true;
                    }
                }
                if (taglio1[3].vivo)
                {
                    if (isEmpty(new Vector2(taglio1[3].posizione.X, taglio1[3].posizione.Y - 2.125f * omino1.velocità), omino2) && taglio1[3].posizione.Y > 0)
                    {
                        taglio1[3].posizione.Y = taglio1[3].posizione.Y - 2.125f * omino1.velocità;
                    }
                    else
                    {
                        taglio1[3].vivo = false;
                    }
                }

              // NumPad0 fires omino2's four cuts, mirroring E for omino1; these are aimed at
              // omino1.
              if (keyboardstate.IsKeyDown(Keys.NumPad0) && (keyboardstatePrec.IsKeyUp(Keys.NumPad0)))
             {
                 if (!taglio2[0].vivo)
                 {
                     taglio2[0].posizione.X = omino2.posizione.X;
                     taglio2[0].posizione.Y = omino2.posizione.Y;
                     taglio2[0].vivo = true;
                 }
              }
                if (taglio2[0].vivo)
                {
                    if (isEmpty(new Vector2(taglio2[0].posizione.X + 2.125f * omino2.velocità, taglio2[0].posizione.Y), omino1) && taglio2[0].posizione.X < 374)
                    {
                        taglio2[0].posizione.X = taglio2[0].posizione.X + 2.125f * omino2.velocità;
                    }
                    else
                    {
                        taglio2[0].vivo = false;
                    }
                }
               
                if (keyboardstate.IsKeyDown(Keys.NumPad0) && (keyboardstatePrec.IsKeyUp(Keys.NumPad0)))
                {
                    if (!taglio2[1].vivo)
                    {
                        taglio2[1].posizione.X = omino2.posizione.X;
                        taglio2[1].posizione.Y = omino2.posizione.Y;
                        taglio2[1].vivo = true;
                    }
                }

                if (taglio2[1].vivo)
                {

                    if (isEmpty(new Vector2(taglio2[1].posizione.X - 2.125f * omino2.velocità, taglio2[1].posizione.Y), omino1) && taglio2[1].posizione.X > 0)
                    {
                        taglio2[1].posizione.X = taglio2[1].posizione.X - 2.125f * omino2.velocità;
                    }
                    else
                    {
                        taglio2[1].vivo = false;
                    }
                }

                if (keyboardstate.IsKeyDown(Keys.NumPad0) && (keyboardstatePrec.IsKeyUp(Keys.NumPad0)))
                {
                    if (!taglio2[2].vivo)
                    {
                        taglio2[2].posizione.X = omino2.posizione.X;
                        taglio2[2].posizione.Y = omino2.posizione.Y;
                        taglio2[2].vivo = true;
                    }
                }
                if (taglio2[2].vivo)
                {
                    if (isEmpty(new Vector2(taglio2[2].posizione.X, taglio2[2].posizione.Y + 2.125f * omino2.velocità), omino1) && taglio2[2].posizione.Y < 374)
                    {
                        taglio2[2].posizione.Y = taglio2[2].posizione.Y + 2.125f * omino2.velocità;
                    }
                    else
                    {
                        taglio2[2].vivo = false;
                    }
                }


                if (keyboardstate.IsKeyDown(Keys.NumPad0) && (keyboardstatePrec.IsKeyUp(Keys.NumPad0)))
                {
                    if (!taglio2[3].vivo)
                    {
                        taglio2[3].posizione.X = omino2.posizione.X;
                        taglio2[3].posizione.Y = omino2.posizione.Y;
                        taglio2[3].vivo = true;
                    }
                }
                if (taglio2[3].vivo)
                {
                    if (isEmpty(new Vector2(taglio2[3].posizione.X, taglio2[3].posizione.Y - 2.125f * omino2.velocità), omino1) && taglio2[3].posizione.Y > 0)
                    {
                        taglio2[3].posizione.Y = taglio2[3].posizione.Y - 2.125f * omino2.velocità;
                    }
                    else
                    {
                        taglio2[3].vivo = false;
                    }
                }
                // numero acts as the player's points. A cut hit takes one, Bonus1 adds one, and
                // Reset sets it back to 1.
                if (omino1.numero == 0) { omino1.vivo = false; }
                if (omino2.numero == 0) { omino2.vivo = false; }


                if (omino1.vivo == false)

               {

                    menù.texture = Content.Load<Texture2D>("Vittoria2");
                    menù.vivo = true;
                }


                // This is checked after omino1, so if both players fall on the same frame the
                // screen shows Vittoria1.
                if (omino2.vivo == false) {
                    menù.texture = Content.Load<Texture2D>("Vittoria1");
                    menù.vivo = true; 
                }
            }



            // This must stay after every key test above. A press counts only on the frame where
            // the key goes from up to down. Saving the state earlier would make all those tests
            // compare the current state with itself.
            keyboardstatePrec = keyboardstate;





            base.Update(gameTime);
        }




        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);
            spriteBatch.Begin();
            // The menu replaces the whole board. The same object shows the start menu and, once
            // Update swaps its texture, the victory screens.
            if (menù.vivo)
            {
                DrawObject(menù);


            }
            else
            {
                DrawObject(sfondo);


                foreach (Oggetto o in blocchi)//for each con cui scorre ogni blocco e lo disegna 
                {
                    DrawObject(o);
                }

                foreach (Oggetto b in Bonus1) //stesso di prima ma con la variabile b e il controllo vivo
                {
                    if (b.vivo)
                    {
                        DrawObject(b);
                    }
                    else
                    {
                        continue;
                    }


                }
                foreach (Oggetto b in Bonus2)
                {
                    if (b.vivo)
                    {
                        DrawObject(b);
                    }
                    else
                    {
                        continue;
                    }
                }


                // Breakable blocks are drawn after the bonuses so a bonus beneath a live block
                // stays covered. Cuts and then the players are drawn above everything else.
                foreach (Oggetto bB in breakBlocks)
                {
                    if (bB.vivo)
                    {
                        DrawObject(bB);
                    }
                    else { continue; }
                }

                    if (taglio1[0].vivo) { DrawObject(taglio1[0]); }
                    if (taglio1[1].vivo) { DrawObject(taglio1[1]); }
                    if (taglio1[2].vivo) { DrawObject(taglio1[2]); }
                    if (taglio1[3].vivo) { DrawObject(taglio1[3]); }

                    if (taglio2[0].vivo) { DrawObject(taglio2[0]); }
                    if (taglio2[1].vivo) { DrawObject(taglio2[1]); }
                    if (taglio2[2].vivo) { DrawObject(taglio2[2]); }
                    if (taglio2[3].vivo) { DrawObject(taglio2[3]); }



                    DrawObject(omino1);
                    DrawObject(omino2);
                


            }
            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
