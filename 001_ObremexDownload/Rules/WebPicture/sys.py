# Template "网页图片": every picture of a web page, or of each album page the page links to.
import re

def check_userinput(text):
    text = text.strip()
    if text == '':
        return 'empty'
    if re.match(r'^https?://[^\s/]+', text, re.I) is None:
        return '请输入以 http:// 或 https:// 开头的网页地址'
    return 'ok'

def _text(html):
    return re.sub(r'\s+', ' ', re.sub(r'<[^>]*>', '', html)).strip()

def get_sets(html, url):
    # A link around a thumbnail that leads to another page is an album; without such links the
    # page itself is the one set.
    sets = []
    for href, inner in re.findall(r'<a\s[^>]*?href\s*=\s*["\']([^"\']+)["\'][^>]*>(.*?)</a>', html, re.I | re.S):
        if re.search(r'<img\s', inner, re.I) is None or re.search(r'\.(jpe?g|png|gif|bmp|webp)([?#].*)?$', href, re.I):
            continue
        alt = re.search(r'\salt\s*=\s*["\']([^"\']*)["\']', inner, re.I)
        name = _text(inner) or (alt.group(1) if alt else '') or href
        if all(s[1] != href for s in sets):
            sets.append((name, href))
    if len(sets) == 0:
        title = re.search(r'<title[^>]*>(.*?)</title>', html, re.I | re.S)
        sets.append((_text(title.group(1)) if title else '', url))
    return ['<se_name>%s</se_name><se_url>%s</se_url>' % s for s in sets]

def get_files(html, url):
    files = []
    for src in re.findall(r'<img\s[^>]*?src\s*=\s*["\']([^"\']+)["\']', html, re.I):
        if src not in files:
            files.append(src)
    return ['<fe_url>%s</fe_url>' % src for src in files]
