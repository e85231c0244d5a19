namespace BrateTro.WinRoboCopy.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LangItalian {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LangItalian() {
        }
        
        /// <summary>
        ///   Restituisce la istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BrateTro.WinRoboCopy.Resources.LangItalian", typeof(LangItalian).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture della thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Individua la stringa localizzata simile a Directory di destinazione.
        /// </summary>
        internal static string DestinationDirToolTip {
            get {
                return ResourceManager.GetString("DestinationDirToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Individua la stringa localizzata simile a Copiare le sottodirectory, comprese quelle vuote..
        /// </summary>
        internal static string EToolTip {
            get {
                return ResourceManager.GetString("EToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Individua la stringa localizzata simile a Utilizza informazioni di file-time a granularità di due secondi..
        /// </summary>
        internal static string FftToolTip {
            get {
                return ResourceManager.GetString("FftToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Individua la stringa localizzata simile a File in copia (caratteri jolly consentiti).
        /// </summary>
        internal static string FilesToolTip {
            get {
                return ResourceManager.GetString("FilesToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Individua la stringa localizzata simile a Sostituisce file idonei che esistono con lo stesso nome nella directory di destinazione. .
        /// </summary>
        internal static string IsToolTip {
            get {
                return ResourceManager.GetString("IsToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Individua la stringa localizzata simile a Consente la copia di collegamenti simbolici..
        /// </summary>
        internal static string ItToolTip {
            get {
                return ResourceManager.GetString("ItToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Individua la stringa localizzata simile a Modalità elenco - non copia file, non apporta modifiche a file o directory..
        /// </summary>
        internal static string LToolTip {
            get {
                return ResourceManager.GetString("LToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Individua la stringa localizzata simile a Il file di origine è stato copiato utilizzando la directory di destinazione. MT[:n] crea più thread durante la copia utilizzando n thread (n può essere compreso tra 1 e 128; l&apos;impostazione predefinita è 8)..
        /// </summary>
        internal static string MtToolTip {
            get {
                return ResourceManager.GetString("MtToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Individua la stringa localizzata simile a I file di origine sono stati eliminati nella directory di destinazione..
        /// </summary>
        internal static string RToolTip {
            get {
                return ResourceManager.GetString("RToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Individua la stringa localizzata simile a Directory di origine.
        /// </summary>
        internal static string SourceDirectoryToolTip {
            get {
                return ResourceManager.GetString("SourceDirectoryToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Individua la stringa localizzata simile a Copiare subdirectory e file non vuoti..
        /// </summary>
        internal static string SToolTip {
            get {
                return ResourceManager.GetString("SToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Individua la stringa localizzata simile a Attiva elencazione dettagliata della modalità di elenco (è inclusa l&apos;eliminazione file giunti al termine della ricerca).
        /// </summary>
        internal static string VToolTip {
            get {
                return ResourceManager.GetString("VToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Individua la stringa localizzata simile a Attende il tempo specificato tra due tentativi successivi, in secondi.
        /// </summary>
        internal static string WToolTip {
            get {
                return ResourceManager.GetString("WToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Individua la stringa localizzata simile a Non elimina file esistenti visualizzati come diversi..
        /// </summary>
        internal static string XcToolTip {
            get {
                return ResourceManager.GetString("XcToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Individua la stringa localizzata simile a Non elimina file esistenti o directory che non si trovano nell&apos;origine.
        /// </summary>
        internal static string XdToolTip {
            get {
                return ResourceManager.GetString("XdToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Individua la stringa localizzata simile a Non elimina file esistenti visualizzati come più recenti..
        /// </summary>
        internal static string XfToolTip {
            get {
                return ResourceManager.GetString("XfToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Individua la stringa localizzata simile a Non elimina i file giunti al termine della ricerca nel numero massimo di tentativi.
        /// </summary>
        internal static string XlToolTip {
            get {
                return ResourceManager.GetString("XlToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Individua la stringa localizzata simile a Non elimina file esistenti visualizzati come meno recenti..
        /// </summary>
        internal static string XnToolTip {
            get {
                return ResourceManager.GetString("XnToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Individua la stringa localizzata simile a Non elimina file esistenti visualizzati come non ottimali..
        /// </summary>
        internal static string XoToolTip {
            get {
                return ResourceManager.GetString("XoToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Individua la stringa localizzata simile a Non elimina file esistenti né directory.
        /// </summary>
        internal static string XToolTip {
            get {
                return ResourceManager.GetString("XToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Individua la stringa localizzata simile a Non elimina file e directory non trovati nell&apos;origine.
        /// </summary>
        internal static string XxToolTip {
            get {
                return ResourceManager.GetString("XxToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Individua la stringa localizzata simile a Copia in modalità riavviabile..
        /// </summary>
        internal static string ZToolTip {
            get {
                return ResourceManager.GetString("ZToolTip", resourceCulture);
            }
        }
    }
}
